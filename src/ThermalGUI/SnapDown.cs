/*
 * Lists, previews, downloads, saves and deletes snapshots held on the camera over the shared
 * SerialCom. On load it asks for the snapshot count and fills the selector with 1..N; each item's
 * index plus one is the number sent in later commands. Choosing an entry sends a display command
 * and waits for a reply. Download runs on a worker task: it sends an enter-read command and then a
 * read command with LongCommands set, polls DataBytes while mirroring s.Counter into the progress
 * bar, and decodes the extracted data into a bitmap that Save writes out. Closing the form
 * restarts the main window's timer1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class SnapDown : Form
    {
        public ThermalGUI evdebexGui;
        private SerialCom s;
        /// <summary>
        /// Resolved against the working directory, so the form expects a Resources folder beside
        /// it.
        /// </summary>
        private IniParser parser = new IniParser("Resources\\start.ini");
        private ImageHelperXcore imageHelperXcore;

        private System.Windows.Forms.PictureBox snapshotBox;
        private System.Windows.Forms.Button downloadSnap;
        private System.Windows.Forms.ComboBox snapshotNum;
        private System.Windows.Forms.Button saveSnap;
        private System.Windows.Forms.ProgressBar downloadProgress;
        private System.Windows.Forms.Button deleteSnap;
        private System.ComponentModel.IContainer components = null;

        public SnapDown(ThermalGUI _evdebexGui, SerialCom s)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
            imageHelperXcore = new ImageHelperXcore();
        }

        private void InitFunc()
        {
            try
            {
                this.Icon = new System.Drawing.Icon("Resources\\" + evdebexGui.icon);
            }
            catch
            {

            }

            this.Text = parser.GetSetting("DownloadImage", "text");
            downloadSnap.Text = parser.GetSetting("SnapDown", "text");
            saveSnap.Text = parser.GetSetting("SavePic", "text");
            deleteSnap.Text = parser.GetSetting("Delete", "text");
        }

        private void SnapDown_Load(object sender, EventArgs e)
        {
            InitFunc();

            Cursor = Cursors.WaitCursor;
            GetSnapshotsNumber();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The count is the second-to-last byte of the reply; a 6-byte reply, for example, gives
        /// data[4]. A missing reply or one shorter than 2 bytes gives 0 snapshots, and the controls
        /// are disabled.
        /// </summary>
        private void GetSnapshotsNumber()
        {
            try
            {
                // The list is rebuilt from scratch, which drops any current selection.
                snapshotNum.Items.Clear();

                s.PortWrite(cmdUtil.CheckSum(cmdUtil.getNumberOfSnaps));
                s.WaitForBytes(50);

                byte[] data = s.DataBytes;
                int num = 0;
                if (data != null && data.Length > 1)
                {
                    num = data[data.Length - 2];
                }

                for (int i = 1; i <= num; i++)
                {
                    snapshotNum.Items.Add(i.ToString());
                }

                EnableControls(num != 0);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so every control access goes through Invoke.
        /// </summary>
        private void DownloadSnapshot(byte num)
        {
            try
            {
                this.Invoke((MethodInvoker)(() => snapshotBox.Image = null));
                this.Invoke((MethodInvoker)(() => downloadProgress.Value = 0));
                this.Invoke((MethodInvoker)(() => EnableControls(false)));

                // Kept set for the whole transfer and reset in finally, even when decoding throws.
                s.LongCommands = true;
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.enterReadSnap, num)));
                // A 100 ms gap separates entering read mode from the read request.
                Thread.Sleep(100);
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.readSnapShot, new byte[] { num, 0x00 })));

                // A busy loop with no sleep: each pass marshals s.Counter into the bar until a
                // full reply appears in DataBytes.
                while (s.DataBytes == null)
                {
                    this.Invoke((MethodInvoker)(() => downloadProgress.Value = s.Counter));
                }

                List<byte> allData = XCoreImage.ExtractMainData(s.DataBytes);

                MemoryStream stream = imageHelperXcore.ByteToImage(allData.ToArray());
                // The stream is rewound so that Bitmap reads from its first byte.
                stream.Position = 0;
                Bitmap picture = new Bitmap(stream);
                this.Invoke((MethodInvoker)(() => snapshotBox.Image = picture));

                this.Invoke((MethodInvoker)(() => EnableControls(true)));
                // Fills the bar to its designer Maximum of 313345.
                this.Invoke((MethodInvoker)(() => downloadProgress.Value = 313345));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                // Skips re-enabling if the form was closed mid-download, since Invoke on a
                // disposed form throws.
                if (!IsDisposed)
                    this.Invoke((MethodInvoker)(() => EnableControls(true)));
            }
            finally
            {
                s.LongCommands = false;
            }
        }

        private async void DownloadSnap_Click(object sender, EventArgs e)
        {
            if (snapshotNum.SelectedIndex < 0)
            {
                return;
            }

            // Index 0 maps to snapshot 1; the count came from one byte, so the number fits a byte.
            byte num = (byte)(snapshotNum.SelectedIndex + 1);
            // Awaiting keeps the UI responsive; DownloadSnapshot disables the controls, which
            // blocks a second start.
            await Task.Run(() => DownloadSnapshot(num));
        }

        private void SaveSnap_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Jpeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
            saveFileDialog.Title = parser.GetSetting("SavePic", "text");
            // The dialog result is ignored; on cancel FileName stays empty and SaveSnapshot does
            // nothing.
            saveFileDialog.ShowDialog();

            SaveSnapshot(saveFileDialog.FileName, saveFileDialog.FilterIndex);
        }

        /// <summary>
        /// filterIndex is SaveFileDialog's 1-based index: 1 JPEG, 2 BMP, 3 GIF. Any other value
        /// creates or truncates the file but writes nothing.
        /// </summary>
        public void SaveSnapshot(string fileName, int filterIndex)
        {
            if (fileName != "" && snapshotBox.Image != null)
            {
                using (FileStream fstream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    switch (filterIndex)
                    {
                        case 1:
                            snapshotBox.Image.Save(fstream, ImageFormat.Jpeg);
                            break;
                        case 2:
                            snapshotBox.Image.Save(fstream, ImageFormat.Bmp);
                            break;
                        case 3:
                            snapshotBox.Image.Save(fstream, ImageFormat.Gif);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the four user controls together; the picture box and progress bar are left as
        /// they are.
        /// </summary>
        private void EnableControls(bool enable)
        {
            saveSnap.Enabled = enable;
            downloadSnap.Enabled = enable;
            deleteSnap.Enabled = enable;
            snapshotNum.Enabled = enable;
        }

        /// <summary>
        /// Runs on the UI thread and blocks while waiting up to 500 for the camera's reply.
        /// </summary>
        private void SnapshotNum_SelectionChangeCommitted(object sender, EventArgs e)
        {
            EnableControls(false);
            byte num = (byte)(snapshotNum.SelectedIndex + 1);

            s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.displaySnap, num)));
            s.WaitForBytes(500);

            if (s.DataBytes != null)
            {
                EnableControls(true);
            }
            else
            {
                // Without a reply, only the selector and Delete come back, so Download and Save
                // stay disabled.
                snapshotNum.Enabled = true;
                deleteSnap.Enabled = true;
            }
        }

        private void DeleteSnap_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // With a selection, only that snapshot is deleted; with none, deleteAllSnaps is sent
            // as it stands, without CheckSum.
            if (snapshotNum.SelectedIndex >= 0)
            {
                byte num = (byte)(snapshotNum.SelectedIndex + 1);
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.deleteSnapShot, num)));
            }
            else
            {
                s.PortWrite(cmdUtil.deleteAllSnaps);
            }
            // A 500 ms pause comes before the count is re-read and the list is rebuilt.
            Thread.Sleep(500);

            GetSnapshotsNumber();

            Cursor = Cursors.Default;
        }

        private void SnapDown_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resumes the main window's polling, which the opener is expected to have stopped.
            evdebexGui.timer1.Enabled = true;
            evdebexGui.timer1.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.snapshotBox = new System.Windows.Forms.PictureBox();
            this.downloadSnap = new System.Windows.Forms.Button();
            this.snapshotNum = new System.Windows.Forms.ComboBox();
            this.saveSnap = new System.Windows.Forms.Button();
            this.downloadProgress = new System.Windows.Forms.ProgressBar();
            this.deleteSnap = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.snapshotBox)).BeginInit();
            this.SuspendLayout();
            // 
            // snapshotBox
            // 
            this.snapshotBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.snapshotBox.Location = new System.Drawing.Point(12, 12);
            this.snapshotBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.snapshotBox.Name = "snapshotBox";
            this.snapshotBox.Size = new System.Drawing.Size(640, 480);
            this.snapshotBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.snapshotBox.TabIndex = 0;
            this.snapshotBox.TabStop = false;
            // 
            // downloadSnap
            // 
            this.downloadSnap.Location = new System.Drawing.Point(667, 60);
            this.downloadSnap.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.downloadSnap.Name = "downloadSnap";
            this.downloadSnap.Size = new System.Drawing.Size(105, 30);
            this.downloadSnap.TabIndex = 3;
            this.downloadSnap.Text = "Download";
            this.downloadSnap.UseVisualStyleBackColor = true;
            this.downloadSnap.Click += new System.EventHandler(this.DownloadSnap_Click);
            // 
            // snapshotNum
            // 
            this.snapshotNum.FormattingEnabled = true;
            this.snapshotNum.Location = new System.Drawing.Point(667, 12);
            this.snapshotNum.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.snapshotNum.Name = "snapshotNum";
            this.snapshotNum.Size = new System.Drawing.Size(105, 24);
            this.snapshotNum.TabIndex = 5;
            this.snapshotNum.SelectionChangeCommitted += new System.EventHandler(this.SnapshotNum_SelectionChangeCommitted);
            // 
            // saveSnap
            // 
            this.saveSnap.Location = new System.Drawing.Point(667, 114);
            this.saveSnap.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.saveSnap.Name = "saveSnap";
            this.saveSnap.Size = new System.Drawing.Size(105, 30);
            this.saveSnap.TabIndex = 6;
            this.saveSnap.Text = "Save picture";
            this.saveSnap.UseVisualStyleBackColor = true;
            this.saveSnap.Click += new System.EventHandler(this.SaveSnap_Click);
            // 
            // downloadProgress
            // 
            this.downloadProgress.Location = new System.Drawing.Point(12, 517);
            this.downloadProgress.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.downloadProgress.Maximum = 313345;
            this.downloadProgress.Name = "downloadProgress";
            this.downloadProgress.Size = new System.Drawing.Size(640, 23);
            this.downloadProgress.TabIndex = 8;
            // 
            // deleteSnap
            // 
            this.deleteSnap.Location = new System.Drawing.Point(667, 172);
            this.deleteSnap.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.deleteSnap.Name = "deleteSnap";
            this.deleteSnap.Size = new System.Drawing.Size(105, 34);
            this.deleteSnap.TabIndex = 9;
            this.deleteSnap.Text = "Delete";
            this.deleteSnap.UseVisualStyleBackColor = true;
            this.deleteSnap.Click += new System.EventHandler(this.DeleteSnap_Click);
            // 
            // SnapDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 556);
            this.Controls.Add(this.deleteSnap);
            this.Controls.Add(this.downloadProgress);
            this.Controls.Add(this.saveSnap);
            this.Controls.Add(this.snapshotNum);
            this.Controls.Add(this.downloadSnap);
            this.Controls.Add(this.snapshotBox);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "SnapDown";
            this.Text = "Snapshots";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SnapDown_FormClosed);
            this.Load += new System.EventHandler(this.SnapDown_Load);
            ((System.ComponentModel.ISupportInitialize)(this.snapshotBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
