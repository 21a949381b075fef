/*
 * Provides a small dialog that nudges the image position over the serial link and shows the
 * coordinates the device reports. On load it sets captions from the INI parser and reads both X
 * and Y. Each move or reset button sends its command through CheckSumD and then queries both
 * positions again, so the read-only boxes show the device's reply rather than a locally tracked
 * value. The two flip checkboxes are wired directly to handlers on the owning ThermalGUI form.
 * Closing the dialog re-enables and restarts that form's timer1.
 */
using System;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class ImageAlignment : Form
    {
        /// <summary>
        /// Owning main window, which supplies the icon file name, the error message routine, the
        /// flip handlers and timer1.
        /// </summary>
        private ThermalGUI evdebexGui;
        private IniParser parser;
        private SerialCom s;

        private System.Windows.Forms.Button MoveUp;
        private System.Windows.Forms.Button MoveLeft;
        private System.Windows.Forms.Button ResetPosition;
        private System.Windows.Forms.Button MoveRight;
        private System.Windows.Forms.Button MoveDown;
        private System.Windows.Forms.Label PositionXLabel;
        private System.Windows.Forms.Label PositionYLabel;
        private System.Windows.Forms.TextBox PositionX;
        private System.Windows.Forms.TextBox PositionY;
        private System.Windows.Forms.CheckBox FlipHorizontal;
        private System.Windows.Forms.CheckBox FlipVertical;
        private System.ComponentModel.IContainer components = null;

        public ImageAlignment(ThermalGUI _evdebexGui, SerialCom s, IniParser parser)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
            this.parser = parser;
            // The flip checkboxes have no handlers in this class, so their events go straight to
            // the main form.
            this.FlipHorizontal.CheckedChanged += new System.EventHandler(evdebexGui.Horizontal_CheckedChanged);
            this.FlipVertical.CheckedChanged += new System.EventHandler(evdebexGui.Vertical_CheckedChanged);
        }

        void InitFunc()
        {
            try
            {
                // If the icon file is missing or cannot be read, the exception is swallowed and
                // the default icon stays.
                this.Icon = new System.Drawing.Icon("Resources\\" + evdebexGui.icon);
            }
            catch
            {

            }

            // GetSetting returns null when the section or the key is absent from the INI data.
            this.Text = parser.GetSetting("ImageAlign", "text");
            this.MoveUp.Text = parser.GetSetting("MoveUp", "text");
            this.MoveLeft.Text = parser.GetSetting("MoveLeft", "text");
            this.MoveRight.Text = parser.GetSetting("MoveRight", "text");
            this.MoveDown.Text = parser.GetSetting("MoveDown", "text");
            this.ResetPosition.Text = parser.GetSetting("Reset", "text");
            this.PositionXLabel.Text = parser.GetSetting("PositionX", "text");
            this.PositionYLabel.Text = parser.GetSetting("PositionY", "text");
            this.FlipHorizontal.Text = parser.GetSetting("FlipHorizontal", "text");
            this.FlipVertical.Text = parser.GetSetting("FlipVertical", "text");
        }

        private void ImageAlignment_Load(object sender, EventArgs e)
        {
            InitFunc();
            try
            {
                // Any failure while querying the device goes to the main form's message routine
                // instead of interrupting the load.
                GetPosition();
            }
            catch { evdebexGui.message(); }
        }

        private void GetPosition()
        {
            ReadPosition(cmdUtil.GetFineImageXPosFineCmd, PositionX);
            ReadPosition(cmdUtil.GetFineImageYPosFineCmd, PositionY);
        }

        /// <summary>
        /// Writes a checksummed query, blocks in WaitForBytes, and then reads DataBytes. A null
        /// reply or one of 4 or fewer bytes leaves the box unchanged. Otherwise the second-to-last
        /// byte is read as signed, so 0xFE shows "-2" and 0x05 shows "5".
        /// </summary>
        private void ReadPosition(byte[] cmd, TextBox box)
        {
            s.PortWrite(cmdUtil.CheckSumD(cmd));
            s.WaitForBytes();
            byte[] data = s.DataBytes;
            if (data != null && data.Length > 4)
            {
                box.Text = ((sbyte)data[data.Length - 2]).ToString();
            }
        }

        /// <summary>
        /// The command is written without reading a reply to it. The two position queries that
        /// follow then refresh both boxes.
        /// </summary>
        private void SendCommand(byte[] cmd)
        {
            s.PortWrite(cmdUtil.CheckSumD(cmd));
            GetPosition();
        }

        private void MoveLeft_Click(object sender, EventArgs e)
        {
            SendCommand(cmdUtil.MoveImageLeftCmd);
        }

        private void MoveRight_Click(object sender, EventArgs e)
        {
            SendCommand(cmdUtil.MoveImageRightCmd);
        }

        private void MoveUp_Click(object sender, EventArgs e)
        {
            SendCommand(cmdUtil.MoveImageUpCmd);
        }

        private void MoveDown_Click(object sender, EventArgs e)
        {
            SendCommand(cmdUtil.MoveImageDownCmd);
        }

        private void ResetPosition_Click(object sender, EventArgs e)
        {
            SendCommand(cmdUtil.ResetFineImageCoordsCmd);
        }

        private void ImageAlignment_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hands control back to the main form by turning its timer on again once the dialog is
            // gone.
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
            this.MoveUp = new System.Windows.Forms.Button();
            this.MoveLeft = new System.Windows.Forms.Button();
            this.ResetPosition = new System.Windows.Forms.Button();
            this.MoveRight = new System.Windows.Forms.Button();
            this.MoveDown = new System.Windows.Forms.Button();
            this.PositionXLabel = new System.Windows.Forms.Label();
            this.PositionYLabel = new System.Windows.Forms.Label();
            this.PositionX = new System.Windows.Forms.TextBox();
            this.PositionY = new System.Windows.Forms.TextBox();
            this.FlipHorizontal = new System.Windows.Forms.CheckBox();
            this.FlipVertical = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // MoveUp
            // 
            this.MoveUp.BackColor = System.Drawing.Color.White;
            this.MoveUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MoveUp.Location = new System.Drawing.Point(93, 12);
            this.MoveUp.Name = "MoveUp";
            this.MoveUp.Size = new System.Drawing.Size(75, 23);
            this.MoveUp.TabIndex = 0;
            this.MoveUp.Text = "Up";
            this.MoveUp.UseVisualStyleBackColor = false;
            this.MoveUp.Click += new System.EventHandler(this.MoveUp_Click);
            // 
            // MoveLeft
            // 
            this.MoveLeft.BackColor = System.Drawing.Color.White;
            this.MoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MoveLeft.Location = new System.Drawing.Point(12, 41);
            this.MoveLeft.Name = "MoveLeft";
            this.MoveLeft.Size = new System.Drawing.Size(75, 23);
            this.MoveLeft.TabIndex = 1;
            this.MoveLeft.Text = "Left";
            this.MoveLeft.UseVisualStyleBackColor = false;
            this.MoveLeft.Click += new System.EventHandler(this.MoveLeft_Click);
            // 
            // ResetPosition
            // 
            this.ResetPosition.BackColor = System.Drawing.Color.White;
            this.ResetPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ResetPosition.Location = new System.Drawing.Point(93, 41);
            this.ResetPosition.Name = "ResetPosition";
            this.ResetPosition.Size = new System.Drawing.Size(75, 23);
            this.ResetPosition.TabIndex = 2;
            this.ResetPosition.Text = "Reset";
            this.ResetPosition.UseVisualStyleBackColor = false;
            this.ResetPosition.Click += new System.EventHandler(this.ResetPosition_Click);
            // 
            // MoveRight
            // 
            this.MoveRight.BackColor = System.Drawing.Color.White;
            this.MoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MoveRight.Location = new System.Drawing.Point(174, 41);
            this.MoveRight.Name = "MoveRight";
            this.MoveRight.Size = new System.Drawing.Size(75, 23);
            this.MoveRight.TabIndex = 3;
            this.MoveRight.Text = "Right";
            this.MoveRight.UseVisualStyleBackColor = false;
            this.MoveRight.Click += new System.EventHandler(this.MoveRight_Click);
            // 
            // MoveDown
            // 
            this.MoveDown.BackColor = System.Drawing.Color.White;
            this.MoveDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MoveDown.Location = new System.Drawing.Point(93, 70);
            this.MoveDown.Name = "MoveDown";
            this.MoveDown.Size = new System.Drawing.Size(75, 23);
            this.MoveDown.TabIndex = 4;
            this.MoveDown.Text = "Down";
            this.MoveDown.UseVisualStyleBackColor = false;
            this.MoveDown.Click += new System.EventHandler(this.MoveDown_Click);
            // 
            // PositionXLabel
            // 
            this.PositionXLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PositionXLabel.Location = new System.Drawing.Point(266, 31);
            this.PositionXLabel.Name = "PositionXLabel";
            this.PositionXLabel.Size = new System.Drawing.Size(20, 13);
            this.PositionXLabel.TabIndex = 5;
            this.PositionXLabel.Text = "X";
            // 
            // PositionX
            // 
            this.PositionX.Location = new System.Drawing.Point(292, 28);
            this.PositionX.Name = "PositionX";
            this.PositionX.ReadOnly = true;
            this.PositionX.Size = new System.Drawing.Size(50, 20);
            this.PositionX.TabIndex = 6;
            // 
            // PositionYLabel
            // 
            this.PositionYLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PositionYLabel.Location = new System.Drawing.Point(266, 57);
            this.PositionYLabel.Name = "PositionYLabel";
            this.PositionYLabel.Size = new System.Drawing.Size(20, 13);
            this.PositionYLabel.TabIndex = 7;
            this.PositionYLabel.Text = "Y";
            // 
            // PositionY
            // 
            this.PositionY.Location = new System.Drawing.Point(292, 54);
            this.PositionY.Name = "PositionY";
            this.PositionY.ReadOnly = true;
            this.PositionY.Size = new System.Drawing.Size(50, 20);
            this.PositionY.TabIndex = 8;
            // 
            // FlipHorizontal
            // 
            this.FlipHorizontal.AutoSize = true;
            this.FlipHorizontal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FlipHorizontal.Location = new System.Drawing.Point(12, 108);
            this.FlipHorizontal.Name = "FlipHorizontal";
            this.FlipHorizontal.Size = new System.Drawing.Size(96, 17);
            this.FlipHorizontal.TabIndex = 9;
            this.FlipHorizontal.Text = "Flip horizontal";
            this.FlipHorizontal.UseVisualStyleBackColor = true;
            // 
            // FlipVertical
            // 
            this.FlipVertical.AutoSize = true;
            this.FlipVertical.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FlipVertical.Location = new System.Drawing.Point(174, 108);
            this.FlipVertical.Name = "FlipVertical";
            this.FlipVertical.Size = new System.Drawing.Size(85, 17);
            this.FlipVertical.TabIndex = 10;
            this.FlipVertical.Text = "Flip vertical";
            this.FlipVertical.UseVisualStyleBackColor = true;
            // 
            // ImageAlignment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 137);
            this.Controls.Add(this.MoveUp);
            this.Controls.Add(this.MoveLeft);
            this.Controls.Add(this.ResetPosition);
            this.Controls.Add(this.MoveRight);
            this.Controls.Add(this.MoveDown);
            this.Controls.Add(this.PositionXLabel);
            this.Controls.Add(this.PositionX);
            this.Controls.Add(this.PositionYLabel);
            this.Controls.Add(this.PositionY);
            this.Controls.Add(this.FlipHorizontal);
            this.Controls.Add(this.FlipVertical);
            this.MaximizeBox = false;
            this.Name = "ImageAlignment";
            this.Text = "Image alignment";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImageAlignment_FormClosed);
            this.Load += new System.EventHandler(this.ImageAlignment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
