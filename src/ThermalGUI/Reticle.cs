/*
 * Provides a dialog that switches a reticle on or off and moves it, showing the position and state
 * the device reports back. Load sets captions from the INI parser and queries the device. Each
 * button goes through Send, which writes its command and then queries again, so the display
 * follows the reply. Some commands are written as stored and others pass through CheckSumD first.
 * Closing the dialog re-enables and restarts the main form's timer1.
 */
using System;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class Reticle : Form
    {
        private ThermalGUI evdebexGui;
        private IniParser parser;
        private SerialCom s;

        private System.Windows.Forms.Button ReticleOn;
        private System.Windows.Forms.Button ReticleOff;
        private System.Windows.Forms.Button ReticleCenter;
        private System.Windows.Forms.Button ReticleUp;
        private System.Windows.Forms.Button ReticleDown;
        private System.Windows.Forms.Button ReticleLeft;
        private System.Windows.Forms.Button ReticleRight;
        private System.Windows.Forms.TextBox PositionX;
        private System.Windows.Forms.TextBox PositionY;
        private System.Windows.Forms.Label LabelX;
        private System.Windows.Forms.Label LabelY;
        private System.Windows.Forms.Label ReticleState;
        private System.Windows.Forms.GroupBox Position;
        private System.ComponentModel.IContainer components = null;

        public Reticle(ThermalGUI _evdebexGui, SerialCom s, IniParser parser)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
            this.parser = parser;
        }
        void InitFunc()
        {
            try
            {
                this.Icon = new System.Drawing.Icon("Resources\\" + evdebexGui.icon);
            }
            catch
            {

            }

            this.Text = parser.GetSetting("Reticle", "text");
            this.ReticleOn.Text = parser.GetSetting("ReticleOn", "text");
            this.ReticleOff.Text = parser.GetSetting("ReticleOff", "text");
            this.ReticleCenter.Text = parser.GetSetting("ReticleCenter", "text");
            this.ReticleUp.Text = parser.GetSetting("ReticleUp", "text");
            this.ReticleDown.Text = parser.GetSetting("ReticleDown", "text");
            this.ReticleLeft.Text = parser.GetSetting("ReticleLeft", "text");
            this.ReticleRight.Text = parser.GetSetting("ReticleRight", "text");
            this.Position.Text = parser.GetSetting("ReticlePosition", "text");
            this.LabelX.Text = parser.GetSetting("ReticleX", "text");
            this.LabelY.Text = parser.GetSetting("ReticleY", "text");
        }

        private void Reticle_Load(object sender, EventArgs e)
        {
            InitFunc();
            try
            {
                GetPosition();
            }
            catch { evdebexGui.message(); }
        }

        private void GetPosition()
        {
            // accGet is written as stored, without CheckSumD, and the reply is read after
            // WaitForBytes returns.
            s.PortWrite(cmdUtil.accGet);
            s.WaitForBytes();
            byte[] data = s.DataBytes;
            // A reply is used only if it is at least 7 bytes long and its third byte equals 0x25;
            // otherwise the fields keep their previous text. Bytes 3 and 4 are the X and Y values
            // read as signed, so 0xFB shows "-5". A nonzero byte 5 selects the "on" caption.
            if (data != null && data.Length > 6 && data[2] == 0x25)
            {
                PositionX.Text = ((sbyte)data[3]).ToString();
                PositionY.Text = ((sbyte)data[4]).ToString();
                if (data[5] != 0) { ReticleState.Text = parser.GetSetting("ReticleIsOn", "text"); }
                else { ReticleState.Text = parser.GetSetting("ReticleIsOff", "text"); }
            }
        }

        /// <summary>
        /// Every button funnels through here, so a serial failure during the write or the follow-up
        /// query ends up in the main form's message routine.
        /// </summary>
        private void Send(byte[] cmd)
        {
            try
            {
                s.PortWrite(cmd);
                GetPosition();
            }
            catch { evdebexGui.message(); }
        }

        private void ReticleOn_Click(object sender, EventArgs e)
        {
            // setReticleOn and the four acc* move commands are sent unchanged, while the Off and
            // Centre commands are checksummed by CheckSumD first.
            Send(cmdUtil.setReticleOn);
        }

        private void ReticleOff_Click(object sender, EventArgs e)
        {
            Send(cmdUtil.CheckSumD(cmdUtil.setReticleOff));
        }

        private void ReticleCenter_Click(object sender, EventArgs e)
        {
            Send(cmdUtil.CheckSumD(cmdUtil.setReticleCenter));
        }

        private void ReticleUp_Click(object sender, EventArgs e)
        {
            Send(cmdUtil.accUpPos);
        }

        private void ReticleDown_Click(object sender, EventArgs e)
        {
            Send(cmdUtil.accDownPos);
        }

        private void ReticleLeft_Click(object sender, EventArgs e)
        {
            Send(cmdUtil.accLeftPos);
        }

        private void ReticleRight_Click(object sender, EventArgs e)
        {
            Send(cmdUtil.accRightPos);
        }

        private void Reticle_FormClosed(object sender, FormClosedEventArgs e)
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
            this.ReticleOn = new System.Windows.Forms.Button();
            this.ReticleOff = new System.Windows.Forms.Button();
            this.ReticleCenter = new System.Windows.Forms.Button();
            this.ReticleUp = new System.Windows.Forms.Button();
            this.ReticleDown = new System.Windows.Forms.Button();
            this.ReticleLeft = new System.Windows.Forms.Button();
            this.ReticleRight = new System.Windows.Forms.Button();
            this.PositionX = new System.Windows.Forms.TextBox();
            this.PositionY = new System.Windows.Forms.TextBox();
            this.LabelX = new System.Windows.Forms.Label();
            this.LabelY = new System.Windows.Forms.Label();
            this.ReticleState = new System.Windows.Forms.Label();
            this.Position = new System.Windows.Forms.GroupBox();
            this.Position.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReticleOn
            // 
            this.ReticleOn.BackColor = System.Drawing.Color.White;
            this.ReticleOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleOn.Location = new System.Drawing.Point(26, 23);
            this.ReticleOn.Name = "ReticleOn";
            this.ReticleOn.Size = new System.Drawing.Size(75, 23);
            this.ReticleOn.TabIndex = 0;
            this.ReticleOn.Text = "On";
            this.ReticleOn.UseVisualStyleBackColor = false;
            this.ReticleOn.Click += new System.EventHandler(this.ReticleOn_Click);
            // 
            // ReticleOff
            // 
            this.ReticleOff.BackColor = System.Drawing.Color.White;
            this.ReticleOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleOff.Location = new System.Drawing.Point(26, 52);
            this.ReticleOff.Name = "ReticleOff";
            this.ReticleOff.Size = new System.Drawing.Size(75, 23);
            this.ReticleOff.TabIndex = 1;
            this.ReticleOff.Text = "Off";
            this.ReticleOff.UseVisualStyleBackColor = false;
            this.ReticleOff.Click += new System.EventHandler(this.ReticleOff_Click);
            // 
            // ReticleState
            // 
            this.ReticleState.AutoSize = true;
            this.ReticleState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleState.Location = new System.Drawing.Point(26, 86);
            this.ReticleState.Name = "ReticleState";
            this.ReticleState.Size = new System.Drawing.Size(0, 13);
            this.ReticleState.TabIndex = 2;
            // 
            // ReticleUp
            // 
            this.ReticleUp.BackColor = System.Drawing.Color.White;
            this.ReticleUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleUp.Location = new System.Drawing.Point(206, 23);
            this.ReticleUp.Name = "ReticleUp";
            this.ReticleUp.Size = new System.Drawing.Size(75, 23);
            this.ReticleUp.TabIndex = 3;
            this.ReticleUp.Text = "Up";
            this.ReticleUp.UseVisualStyleBackColor = false;
            this.ReticleUp.Click += new System.EventHandler(this.ReticleUp_Click);
            // 
            // ReticleLeft
            // 
            this.ReticleLeft.BackColor = System.Drawing.Color.White;
            this.ReticleLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleLeft.Location = new System.Drawing.Point(125, 52);
            this.ReticleLeft.Name = "ReticleLeft";
            this.ReticleLeft.Size = new System.Drawing.Size(75, 23);
            this.ReticleLeft.TabIndex = 4;
            this.ReticleLeft.Text = "Left";
            this.ReticleLeft.UseVisualStyleBackColor = false;
            this.ReticleLeft.Click += new System.EventHandler(this.ReticleLeft_Click);
            // 
            // ReticleCenter
            // 
            this.ReticleCenter.BackColor = System.Drawing.Color.White;
            this.ReticleCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleCenter.Location = new System.Drawing.Point(206, 52);
            this.ReticleCenter.Name = "ReticleCenter";
            this.ReticleCenter.Size = new System.Drawing.Size(75, 23);
            this.ReticleCenter.TabIndex = 5;
            this.ReticleCenter.Text = "Centre";
            this.ReticleCenter.UseVisualStyleBackColor = false;
            this.ReticleCenter.Click += new System.EventHandler(this.ReticleCenter_Click);
            // 
            // ReticleRight
            // 
            this.ReticleRight.BackColor = System.Drawing.Color.White;
            this.ReticleRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleRight.Location = new System.Drawing.Point(287, 52);
            this.ReticleRight.Name = "ReticleRight";
            this.ReticleRight.Size = new System.Drawing.Size(75, 23);
            this.ReticleRight.TabIndex = 6;
            this.ReticleRight.Text = "Right";
            this.ReticleRight.UseVisualStyleBackColor = false;
            this.ReticleRight.Click += new System.EventHandler(this.ReticleRight_Click);
            // 
            // ReticleDown
            // 
            this.ReticleDown.BackColor = System.Drawing.Color.White;
            this.ReticleDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReticleDown.Location = new System.Drawing.Point(206, 81);
            this.ReticleDown.Name = "ReticleDown";
            this.ReticleDown.Size = new System.Drawing.Size(75, 23);
            this.ReticleDown.TabIndex = 7;
            this.ReticleDown.Text = "Down";
            this.ReticleDown.UseVisualStyleBackColor = false;
            this.ReticleDown.Click += new System.EventHandler(this.ReticleDown_Click);
            // 
            // LabelX
            // 
            this.LabelX.AutoSize = true;
            this.LabelX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.LabelX.Location = new System.Drawing.Point(16, 22);
            this.LabelX.Name = "LabelX";
            this.LabelX.Size = new System.Drawing.Size(14, 13);
            this.LabelX.TabIndex = 0;
            this.LabelX.Text = "X";
            // 
            // PositionX
            // 
            this.PositionX.Location = new System.Drawing.Point(36, 19);
            this.PositionX.Name = "PositionX";
            this.PositionX.ReadOnly = true;
            this.PositionX.Size = new System.Drawing.Size(60, 20);
            this.PositionX.TabIndex = 1;
            // 
            // LabelY
            // 
            this.LabelY.AutoSize = true;
            this.LabelY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.LabelY.Location = new System.Drawing.Point(126, 22);
            this.LabelY.Name = "LabelY";
            this.LabelY.Size = new System.Drawing.Size(14, 13);
            this.LabelY.TabIndex = 2;
            this.LabelY.Text = "Y";
            // 
            // PositionY
            // 
            this.PositionY.Location = new System.Drawing.Point(146, 19);
            this.PositionY.Name = "PositionY";
            this.PositionY.ReadOnly = true;
            this.PositionY.Size = new System.Drawing.Size(60, 20);
            this.PositionY.TabIndex = 3;
            // 
            // Position
            // 
            this.Position.BackColor = System.Drawing.SystemColors.Control;
            this.Position.Controls.Add(this.LabelX);
            this.Position.Controls.Add(this.PositionX);
            this.Position.Controls.Add(this.LabelY);
            this.Position.Controls.Add(this.PositionY);
            this.Position.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Position.ForeColor = System.Drawing.Color.Black;
            this.Position.Location = new System.Drawing.Point(26, 118);
            this.Position.Name = "Position";
            this.Position.Size = new System.Drawing.Size(336, 52);
            this.Position.TabIndex = 8;
            this.Position.TabStop = false;
            this.Position.Text = "Position";
            // 
            // Reticle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(393, 190);
            this.Controls.Add(this.ReticleOn);
            this.Controls.Add(this.ReticleOff);
            this.Controls.Add(this.ReticleState);
            this.Controls.Add(this.ReticleUp);
            this.Controls.Add(this.ReticleLeft);
            this.Controls.Add(this.ReticleCenter);
            this.Controls.Add(this.ReticleRight);
            this.Controls.Add(this.ReticleDown);
            this.Controls.Add(this.Position);
            this.MaximizeBox = false;
            this.Name = "Reticle";
            this.Text = "Reticle";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reticle_FormClosed);
            this.Load += new System.EventHandler(this.Reticle_Load);
            this.Position.ResumeLayout(false);
            this.Position.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
