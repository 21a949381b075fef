/*
 * Form that lists the device's snapshots over SerialCom, downloads one as a 640×480 grayscale
 * bitmap, and lets the user save it or delete all. Loading reads the snapshot count into the list,
 * and picking an entry sends a select command. The download button runs DownloadSnapshot on a
 * worker thread, so that method touches controls only through Invoke. The raw packet stream is
 * split by ExtractMainData and drawn by RGBBitmap, and closing the form sends backToLifeVideo as
 * the download does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ThermalGUI
{
    /// <summary>
    /// Форма загрузки снимка с устройства.
    /// </summary>
    public partial class XCoreImage : Form
    {
        /// <summary>
        /// These arrays go to PortWrite as they are; of the fields, only startSnapshotBridge is
        /// passed through cmdUtil.CheckSumD first.
        /// </summary>
        private byte[] getSnapshots = {0xa8, 0x05, 0x1a, 0x05, 0x00};
        private byte[] showSnapshot = {0xa8, 0x06, 0x1a, 0x04};
        private byte[] startDownload = {0xa8, 0x05, 0x1a, 0x06, 0x00};
        private byte[] deleteAll = {0xa8, 0x05, 0x1a, 0x02, 0x00};
        private byte[] backToLifeVideo = {168, 5, 26, 3, 0};
        private ImageHelperXcore imageHelperXcore;

        private SerialCom serial;

        private ThermalGUI evdebexGui;
        private IniParser parser;
        private byte[] startSnapshotBridge = {0xe6, 0x5, 0x54, 0x0};
        public Bitmap BitmapForSave { get; private set; }

        /// <summary>
        /// Получем, в состоянии ли мы моста.
        /// </summary>
        public bool Bridged { get; private set; }

        /// <summary>
        /// Конструктор формы.
        /// </summary>
        /// <param name="_evdebexGui">Главная форма.</param>
        /// <param name="s">Интерфейс COM-порта.</param>
        /// <param name="parser">Интерфейс ini-файла локализации.</param>
        public XCoreImage(ThermalGUI _evdebexGui, SerialCom s, IniParser parser)
        {
            InitializeComponent();

            //Выставляем локализацию формы.
            this.parser = parser;
            this.Icon = new Icon(@"Resources\" + parser.GetSetting("Ikcon", "text"));
            this.Text = parser.GetSetting("DownloadImage", "text");
            downloadSnap.Text = parser.GetSetting("SnapDown", "text");
            saveSnap.Text = parser.GetSetting("SavePic", "text");
            deleteSnap.Text = parser.GetSetting("Delete", "text");

            evdebexGui = _evdebexGui;
            this.serial = s;
            Bridged = false;
            imageHelperXcore = new ImageHelperXcore();

            // 313345 is 1228 packets of 255 bytes plus one of 205, which ExtractMainData turns
            // into 1228×250+200 = 307200 = 640×480 pixel bytes; serial.Counter is shown against
            // this scale.
            downloadProgress.Maximum = 313345;
        }

        private void XCoreImage_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // The checksummed setAutoNUCOff command and its wait come before the count request,
            // all on the UI thread under the wait cursor.
            serial.PortWrite(cmdUtil.CheckSumD(cmdUtil.setAutoNUCOff));
            serial.WaitForBytes();

            GetSnapshotsNumber();

            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Получаем, в состоянии ли мы моста.
        /// </summary>
        private void GetBridge()
        {
            //Команда проверки на состояние моста.
            serial.PortWrite(cmdERC2.XCoreBridge);
            serial.WaitForBytes(1000);

            // The port counts as bridged when the reply's first byte is 230 and third is 1, or its
            // text contains "bridge" in any case; nothing here sets NotBridged back to true.
            if ((serial.DataBytes[0] == 230 && serial.DataBytes[2] == 1) ||
                serial.DataAsString.ToLower().Contains("bridge"))
                serial.NotBridged = false;
        }

        /// <summary>
        /// Получем количество доступных для сохранения слепков.
        /// </summary>
        private void GetSnapshotsNumber()
        {
            try
            {
                //Команда получения количества.
                serial.PortWrite(getSnapshots);
                serial.WaitForBytes(50);

                byte[] data = serial.DataBytes;

                if (data != null)
                {
                    // The fifth reply byte is the count: 3 adds entries "1", "2", "3", while 0
                    // disables all four controls.
                    int num = data[4];
                    if (num != 0)
                    {
                        for (int i = 1; i <= num; i++)
                        {
                            snapshotNum.Items.Add(i.ToString());
                        }
                    }
                    else
                        this.Invoke((MethodInvoker)(() => EnableControls(false)));
                }
            }
            catch (Exception e)
            {
                // Errors, such as a reply shorter than five bytes, only show a message; the list
                // keeps what was added so far.
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Загружаем слепок.
        /// </summary>
        private void DownloadSnapshot()
        {
            // Runs on a worker thread from DownloadSnap_Click, hence Invoke for every control
            // change.
            try
            {
                //Все чистим.
                this.Invoke((MethodInvoker)(() => snapshotBox.Image = null));
                this.Invoke((MethodInvoker)(() => downloadProgress.Value = 0));
                this.Invoke((MethodInvoker)(() => EnableControls(false)));

                // LongCommands stays true for the whole transfer and is reset on both the success
                // and the error path before backToLifeVideo is sent.
                serial.LongCommands = true;
                serial.PortWrite(cmdUtil.CheckSumD(startSnapshotBridge));
                Thread.Sleep(100);
                serial.PortWrite(startDownload);

                // Polls until serial.DataBytes is set, copying serial.Counter into the progress
                // bar and the main form's SaveStat label on each pass.
                while (serial.DataBytes == null)
                {
                    this.Invoke((MethodInvoker)(() => downloadProgress.Value = serial.Counter));
                    this.Invoke((MethodInvoker)(() => evdebexGui.SaveStat.Text = serial.Counter.ToString()));
                }

                List<byte> allData = ExtractMainData(serial.DataBytes);

                BitmapForSave = RGBBitmap(allData.ToArray(), 640, 480);
                this.Invoke((MethodInvoker)(() => snapshotBox.Image = BitmapForSave));

                serial.LongCommands = false;
                serial.PortWrite(backToLifeVideo);
                // Waits 3 s after backToLifeVideo before re-enabling the controls and filling the
                // bar to its maximum.
                Thread.Sleep(3000);

                this.Invoke((MethodInvoker)(() => EnableControls(true)));
                this.Invoke((MethodInvoker)(() => downloadProgress.Value = 313345));
            }
            catch (Exception e)
            {
                serial.LongCommands = false;
                serial.PortWrite(backToLifeVideo);
                MessageBox.Show(e.ToString());
                // The form may already be closed when the error arrives, and Invoke on a disposed
                // form would throw.
                if (!IsDisposed)
                    this.Invoke((MethodInvoker)(() => EnableControls(true)));
            }
        }


        /// <summary>
        /// Разбиваем данные. Получаем не заголовочную части.
        /// </summary>
        internal static List<byte> ExtractMainData(byte[] data)
        {
            // Each 255-byte packet gives bytes 4 to 253 (250 bytes), dropping a 4-byte prefix and
            // its last byte; the final 205 bytes give bytes 4 to 203 (200 bytes).
            List<byte> res = new List<byte>();

            int pos = 0;
            // Example: 460 bytes run the loop once at pos 0, stop at pos 255, then take 200 bytes
            // from index 259, giving 450 bytes.
            while (pos < data.Length - 205)
            {
                byte[] chunk = data
                    .Skip(pos + 4)
                    .Take(250).ToArray();
                res.AddRange(chunk);

                pos += 255;
            }

            var last = data
                .Skip(data.Length - 205 + 4)
                .Take(200).ToArray();
            res.AddRange(last);

            return res;
        }


        /// <summary>
        /// Строим изображение из полученного слепка.
        /// </summary>
        public Bitmap RGBBitmap(byte[] pixels, int width, int height)
        {
            int counter = 0;
            // The working bitmap is disposed when the block ends, so a clone is returned and the
            // caller owns it.
            using (Bitmap image = new Bitmap(width, height))
            {
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        // pixels needs at least width*height bytes, read row by row; each byte
                        // becomes equal R, G and B, giving gray.
                        byte b = pixels[i + counter];
                        Color color = Color.FromArgb(b, b, b);
                        image.SetPixel(i, j, color);
                    }

                    counter += width;
                }

                return (Bitmap) image.Clone();
            }
        }

        private async void DownloadSnap_Click(object sender, EventArgs e)
        {
            await Task.Run(() => DownloadSnapshot());
        }

        private void SaveSnap_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Jpeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
            saveFileDialog.Title = parser.GetSetting("SavePic", "text");
            saveFileDialog.ShowDialog();

            // Nothing is written when no file name was chosen or the picture box is empty.
            if (saveFileDialog.FileName != "" && snapshotBox.Image != null)
            {
                System.IO.FileStream fstream = (System.IO.FileStream) saveFileDialog.OpenFile();
                switch (saveFileDialog.FilterIndex)
                {
                    case 1:
                        snapshotBox.Image.Save(fstream, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case 2:
                        snapshotBox.Image.Save(fstream, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case 3:
                        snapshotBox.Image.Save(fstream, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                }

                fstream.Close();
            }
        }

        private void EnableControls(bool enable)
        {
            saveSnap.Enabled = enable;
            downloadSnap.Enabled = enable;
            deleteSnap.Enabled = enable;
            snapshotNum.Enabled = enable;
        }

        private void SnapshotNum_SelectionChangeCommitted(object sender, EventArgs e)
        {
            EnableControls(false);
            // The list holds "1".."n", so index 0 selects snapshot 1; the byte cast wraps past
            // 255.
            byte num = (byte)(snapshotNum.SelectedIndex + 1);
            byte[] getNumSnap = { 0xa8, 0x06, 0x1a, 0x04, num, 0x00 };

            serial.PortWrite(getNumSnap);
            serial.WaitForBytes(500);

            // With a reply all controls return; without one, save and download stay disabled and
            // only the list and delete button come back.
            if (serial.DataBytes != null)
            {
                EnableControls(true);
            }
            else
            {
                snapshotNum.Enabled = true;
                deleteSnap.Enabled = true;
            }
        }

        private void DeleteSnap_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // No reply is read after the 500 ms pause, so the list is cleared and controls
            // disabled whatever the device answered.
            serial.PortWrite(deleteAll);
            Thread.Sleep(500);

            Cursor = Cursors.Default;

            snapshotNum.Items.Clear();
            EnableControls(false);
        }

        private void XCoreImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            serial.PortWrite(backToLifeVideo); 
            // In this file only GetBridge clears NotBridged; when it is false the main form shows
            // the bridged text and icon, using Invoke if closing runs off the UI thread.
            if (!serial.NotBridged)
            {
                evdebexGui.stsStaT.Text = parser.GetSetting("Bridged", "text");
                if (this.InvokeRequired)
                    this.Invoke((MethodInvoker)(() => evdebexGui.stsStaT.Image = Properties.Resources.Button_Turn_Off_icon));
                else
                    evdebexGui.stsStaT.Image = Properties.Resources.Button_Turn_Off_icon;
                MessageBox.Show(parser.GetSetting("MessageWord17", "text")); 
            }    
        }
    }
}
