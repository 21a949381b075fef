namespace ThermalGUI
{
    partial class XCoreImage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.downloadSnap.Text = "Загрузить";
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
            this.saveSnap.Text = "Сохранить";
            this.saveSnap.UseVisualStyleBackColor = true;
            this.saveSnap.Click += new System.EventHandler(this.SaveSnap_Click);
            // 
            // downloadProgress
            // 
            this.downloadProgress.Location = new System.Drawing.Point(12, 517);
            this.downloadProgress.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.downloadProgress.Maximum = 51200;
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
            this.deleteSnap.Text = "Удалить все";
            this.deleteSnap.UseVisualStyleBackColor = true;
            this.deleteSnap.Click += new System.EventHandler(this.DeleteSnap_Click);
            // 
            // XCoreImage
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
            this.Name = "XCoreImage";
            this.Text = "Сохранить снимок";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XCoreImage_FormClosing);
            this.Load += new System.EventHandler(this.XCoreImage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.snapshotBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox snapshotBox;
        private System.Windows.Forms.Button downloadSnap;
        private System.Windows.Forms.ComboBox snapshotNum;
        private System.Windows.Forms.Button saveSnap;
        private System.Windows.Forms.ProgressBar downloadProgress;
        private System.Windows.Forms.Button deleteSnap;
    }
}
