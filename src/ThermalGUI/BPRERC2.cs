/*
 * Drives a dialog that moves a cursor on the device and sends pixel positions for Bad Pixel
 * Replacement over the serial link held in s. Loading the form sets the cursor colour and start
 * position, shows the cursor and turns BPR activation on. Closing turns activation off, sends the
 * flip picture position command and restarts the owner's timer1. The arrow buttons shift the
 * shared coordinates Sx and Sy by 1 or 15 and resend the position, while Set and Delete send the
 * current point and Save sends no coordinates. Frames that carry data, and SaveBPR, go through
 * cmdUtil.CheckSumD; the on/off commands are written as stored, and every write is followed by a
 * fixed pause.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class BPRERC2 : Form
    {
        public ThermalGUI evdebexGui;
        public Password pass;
        public SerialPorts serialPorts;
        private SerialCom s;
        /// <summary>
        /// Scratch bytes for the little-endian split of a coordinate. SetCursorPosition, Set_Click
        /// and Delete_Click overwrite them on every call, so they hold only the last point encoded.
        /// </summary>
        byte yHigh, yLow, xHigh, xLow;
        private GroupBox groupBox1;
        private CheckBox SignCross;
        private Button LeftFast;
        private Button Slow_Up;
        private Button RightFast;
        private Button FastDown;
        private Button Fast_Up;
        private Button SlowDown;
        private Button RightSlow;
        private Button LeftSlow;
        private GroupBox groupBox2;
        private Button Set;
        private Button Delete;
        private Button Save;
        /// <summary>
        /// Settings file, read by a path relative to the working directory. InitFunc takes the icon
        /// name and the button captions from it.
        /// </summary>
        private IniParser parser = new IniParser(@"Resources\start.ini");
        /// <summary>
        /// Current cursor coordinates, starting at 320,240. The arrow handlers change them, and
        /// every command that carries a position reads them.
        /// </summary>
        private int Sx = 320, Sy = 240;
        /// <summary>
        /// Pause in milliseconds after each serial write. It blocks the UI thread, so SetBPROn's
        /// four writes freeze the form for about one second.
        /// </summary>
        private int sleep = 250;
        private IContainer components = null;

        public BPRERC2(ThermalGUI _evdebexGui, SerialCom s)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
        }

        private void InitFunc()
        {
            try
            {
                // Any failure while building the icon is swallowed, so the form keeps its default
                // icon and loading continues.
                this.Icon = new Icon(@"Resources\" + parser.GetSetting("Ikcon", "text"));
            }
            catch { }

            // These captions replace the designer's defaults. The Save button's text comes from
            // the key SaveSnap.
            Save.Text = parser.GetSetting("SaveSnap","text");
            Set.Text = parser.GetSetting("Set", "text");
            Delete.Text = parser.GetSetting("Delete", "text");
            
        }

        /// <summary>
        /// InitFunc runs first, so the icon and captions are set before SetBPROn starts its
        /// blocking sequence of writes.
        /// </summary>
        private void BPRERC2_Load(object sender, EventArgs e)
        {
            InitFunc();
            s.IsPortOpened();
            SetBPROn();
        }

        private void BPRERC2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the mode entered in SetBPROn. Activation goes off first, and the pause
            // separates it from the flip position command.
            s.PortWrite(cmdERC2.SetBPRActivationOFF);
            Thread.Sleep(sleep);
            s.PortWrite(cmdERC2.SetFlipPicturePosOn);
            // Hands control back to the main window by enabling and starting its timer1 again.
            evdebexGui.timer1.Enabled = true;
            evdebexGui.timer1.Start();
        }

        /// <summary>
        /// The order is: cursor colour white, which matches SignCross being unchecked, then the
        /// cursor moves to Sx,Sy, the cursor is shown and BPR activation goes on. Each step waits
        /// sleep ms.
        /// </summary>
        private void SetBPROn()
        {
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorColor, (byte)CursorColor.White)));
            Thread.Sleep(sleep);
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
            s.PortWrite(cmdERC2.DisplayCursorOn);
            Thread.Sleep(sleep);
            s.PortWrite(cmdERC2.SetBPRActivationON);
            Thread.Sleep(sleep);

        }

        /// <summary>
        /// Packs x and y as 16-bit little-endian values. For example, x=320 (0x0140) and y=240
        /// (0x00F0) give 40 01 F0 00. Only the low 16 bits are kept, so -1 is sent as FF FF.
        /// </summary>
        private byte[] SetCursorPosition(int x, int y)
        {
            xHigh = (byte)((x & 0xFF00) >> 8);
            xLow = (byte)(x & 0x0FF);
            yHigh = (byte)((y & 0xFF00) >> 8);
            yLow = (byte)(y & 0x0FF);
            byte[] dataArr = new byte[] { xLow, xHigh, yLow, yHigh };
            return dataArr;
        }

        private void RightFast_Click(object sender, EventArgs e)
        {
            // Fast moves step by 15 and slow moves by 1. Each handler updates the shared
            // coordinate first and then resends the whole position.
            Sx += 15;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void Slow_Up_Click(object sender, EventArgs e)
        {
            // Up decreases Sy and down increases it, so y grows downward.
            Sy--;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void SlowDown_Click(object sender, EventArgs e)
        {
            Sy++;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void LeftSlow_Click(object sender, EventArgs e)
        {
            Sx--;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void Fast_Up_Click(object sender, EventArgs e)
        {
            Sy -= 15;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void FastDown_Click(object sender, EventArgs e)
        {
            Sy += 15;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void LeftFast_Click(object sender, EventArgs e)
        {
            Sx -= 15;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void RightSlow_Click(object sender, EventArgs e)
        {
            Sx++;
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy))));
            Thread.Sleep(sleep);
        }

        private void Set_Click(object sender, EventArgs e)
        {
            // Uses the same byte order as SetCursorPosition. Every move resends the position, so
            // the stored point is the one where the cursor was last placed.
            xHigh = (byte)((Sx & 0xFF00) >> 8);
            xLow = (byte)(Sx & 0x0FF);
            yHigh = (byte)((Sy & 0xFF00) >> 8);
            yLow = (byte)(Sy & 0x0FF);
            byte[] dataArr = new byte[] { xLow, xHigh, yLow, yHigh };
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.InsertBPInFlash, dataArr)));
            Thread.Sleep(sleep);
        }

        private void Save_Click(object sender, EventArgs e)
        {
            // Carries no coordinates. CheckSumD only appends the checksum and sets the length
            // byte.
            s.PortWrite(cmdUtil.CheckSumD(cmdERC2.SaveBPR));
            Thread.Sleep(sleep);
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            // Same packing as Set_Click, so the delete targets the current Sx,Sy.
            xHigh = (byte)((Sx & 0xFF00) >> 8);
            xLow = (byte)(Sx & 0x0FF);
            yHigh = (byte)((Sy & 0xFF00) >> 8);
            yLow = (byte)(Sy & 0x0FF);
            byte[] dataArr = new byte[] { xLow, xHigh, yLow, yHigh };
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.DeleteBPFromFlash, dataArr)));
            Thread.Sleep(sleep);
        }

        private void SignCross_CheckedChanged(object sender, EventArgs e)
        {
            // Checked sends black and unchecked sends white. White is also what SetBPROn sets on
            // load, so the unchecked start state agrees with the device.
            if (SignCross.Checked)
            {
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorColor, (byte)CursorColor.Black)));
                Thread.Sleep(sleep);
            }
            else
            {
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorColor, (byte)CursorColor.White)));
                Thread.Sleep(sleep);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the arrow buttons sit in groupBox1 around SignCross, and Set, Save and
        /// Delete sit in groupBox2. The Load and FormClosing handlers that run the serial sequences
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BPRERC2));
            this.groupBox1 = new GroupBox();
            this.SignCross = new CheckBox();
            this.LeftFast = new Button();
            this.Slow_Up = new Button();
            this.RightFast = new Button();
            this.FastDown = new Button();
            this.Fast_Up = new Button();
            this.SlowDown = new Button();
            this.RightSlow = new Button();
            this.LeftSlow = new Button();
            this.groupBox2 = new GroupBox();
            this.Set = new Button();
            this.Delete = new Button();
            this.Save = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SignCross);
            this.groupBox1.Controls.Add(this.LeftFast);
            this.groupBox1.Controls.Add(this.Slow_Up);
            this.groupBox1.Controls.Add(this.RightFast);
            this.groupBox1.Controls.Add(this.FastDown);
            this.groupBox1.Controls.Add(this.Fast_Up);
            this.groupBox1.Controls.Add(this.SlowDown);
            this.groupBox1.Controls.Add(this.RightSlow);
            this.groupBox1.Controls.Add(this.LeftSlow);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(259, 221);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // SignCross
            // 
            this.SignCross.Appearance = Appearance.Button;
            this.SignCross.AutoSize = true;
            this.SignCross.Image = ((Image)(resources.GetObject("SignCross.Image")));
            this.SignCross.Location = new Point(109, 91);
            this.SignCross.Name = "SignCross";
            this.SignCross.Size = new Size(38, 38);
            this.SignCross.TabIndex = 12;
            this.SignCross.UseVisualStyleBackColor = true;
            this.SignCross.CheckedChanged += new EventHandler(this.SignCross_CheckedChanged);
            // 
            // LeftFast
            // 
            this.LeftFast.BackColor = Color.White;
            this.LeftFast.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.LeftFast.ForeColor = Color.Black;
            this.LeftFast.Location = new Point(9, 91);
            this.LeftFast.Name = "LeftFast";
            this.LeftFast.Size = new Size(50, 38);
            this.LeftFast.TabIndex = 7;
            this.LeftFast.Text = "˂ ˂";
            this.LeftFast.UseVisualStyleBackColor = false;
            this.LeftFast.Click += new EventHandler(this.LeftFast_Click);
            // 
            // Slow_Up
            // 
            this.Slow_Up.BackColor = Color.White;
            this.Slow_Up.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.Slow_Up.ForeColor = Color.Black;
            this.Slow_Up.Location = new Point(109, 62);
            this.Slow_Up.Name = "Slow_Up";
            this.Slow_Up.Size = new Size(38, 23);
            this.Slow_Up.TabIndex = 0;
            this.Slow_Up.Text = "˄";
            this.Slow_Up.UseVisualStyleBackColor = false;
            this.Slow_Up.Click += new EventHandler(this.Slow_Up_Click);
            // 
            // RightFast
            // 
            this.RightFast.BackColor = Color.White;
            this.RightFast.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.RightFast.ForeColor = Color.Black;
            this.RightFast.Location = new Point(197, 91);
            this.RightFast.Name = "RightFast";
            this.RightFast.Size = new Size(50, 38);
            this.RightFast.TabIndex = 5;
            this.RightFast.Text = "˃ ˃";
            this.RightFast.UseVisualStyleBackColor = false;
            this.RightFast.Click += new EventHandler(this.RightFast_Click);
            // 
            // FastDown
            // 
            this.FastDown.BackColor = Color.White;
            this.FastDown.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.FastDown.ForeColor = Color.Black;
            this.FastDown.Location = new Point(109, 171);
            this.FastDown.Name = "FastDown";
            this.FastDown.Size = new Size(38, 42);
            this.FastDown.TabIndex = 6;
            this.FastDown.Text = "˅\r\n˅\r\n";
            this.FastDown.UseVisualStyleBackColor = false;
            this.FastDown.Click += new EventHandler(this.FastDown_Click);
            // 
            // Fast_Up
            // 
            this.Fast_Up.BackColor = Color.White;
            this.Fast_Up.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Fast_Up.ForeColor = Color.Black;
            this.Fast_Up.Location = new Point(109, 14);
            this.Fast_Up.Name = "Fast_Up";
            this.Fast_Up.Size = new Size(38, 42);
            this.Fast_Up.TabIndex = 4;
            this.Fast_Up.Text = "˄\r\n˄\r\n";
            this.Fast_Up.UseVisualStyleBackColor = false;
            this.Fast_Up.Click += new EventHandler(this.Fast_Up_Click);
            // 
            // SlowDown
            // 
            this.SlowDown.BackColor = Color.White;
            this.SlowDown.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.SlowDown.ForeColor = Color.Black;
            this.SlowDown.Location = new Point(109, 142);
            this.SlowDown.Name = "SlowDown";
            this.SlowDown.Size = new Size(38, 23);
            this.SlowDown.TabIndex = 2;
            this.SlowDown.Text = "˅";
            this.SlowDown.UseVisualStyleBackColor = false;
            this.SlowDown.Click += new EventHandler(this.SlowDown_Click);
            // 
            // RightSlow
            // 
            this.RightSlow.BackColor = Color.White;
            this.RightSlow.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.RightSlow.ForeColor = Color.Black;
            this.RightSlow.Location = new Point(153, 91);
            this.RightSlow.Name = "RightSlow";
            this.RightSlow.Size = new Size(38, 38);
            this.RightSlow.TabIndex = 3;
            this.RightSlow.Text = "˃";
            this.RightSlow.UseVisualStyleBackColor = false;
            this.RightSlow.Click += new EventHandler(this.RightSlow_Click);
            // 
            // LeftSlow
            // 
            this.LeftSlow.BackColor = Color.White;
            this.LeftSlow.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.LeftSlow.ForeColor = Color.Black;
            this.LeftSlow.Location = new Point(65, 91);
            this.LeftSlow.Name = "LeftSlow";
            this.LeftSlow.Size = new Size(38, 38);
            this.LeftSlow.TabIndex = 1;
            this.LeftSlow.Text = "˂";
            this.LeftSlow.UseVisualStyleBackColor = false;
            this.LeftSlow.Click += new EventHandler(this.LeftSlow_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Set);
            this.groupBox2.Controls.Add(this.Delete);
            this.groupBox2.Controls.Add(this.Save);
            this.groupBox2.Location = new Point(277, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(108, 221);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            // 
            // Set
            // 
            this.Set.BackColor = Color.White;
            this.Set.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Set.ForeColor = Color.Black;
            this.Set.Location = new Point(16, 25);
            this.Set.Name = "Set";
            this.Set.Size = new Size(75, 23);
            this.Set.TabIndex = 9;
            this.Set.Text = "Задать";
            this.Set.UseVisualStyleBackColor = false;
            this.Set.Click += new EventHandler(this.Set_Click);
            // 
            // Delete
            // 
            this.Delete.BackColor = Color.White;
            this.Delete.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Delete.ForeColor = Color.Black;
            this.Delete.Location = new Point(16, 167);
            this.Delete.Name = "Delete";
            this.Delete.Size = new Size(75, 23);
            this.Delete.TabIndex = 8;
            this.Delete.Text = "Удалить";
            this.Delete.UseVisualStyleBackColor = false;
            this.Delete.Click += new EventHandler(this.Delete_Click);
            // 
            // Save
            // 
            this.Save.BackColor = Color.White;
            this.Save.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Save.ForeColor = Color.Black;
            this.Save.Location = new Point(16, 99);
            this.Save.Name = "Save";
            this.Save.Size = new Size(75, 23);
            this.Save.TabIndex = 10;
            this.Save.Text = "Сохранить";
            this.Save.UseVisualStyleBackColor = false;
            this.Save.Click += new EventHandler(this.Save_Click);
            // 
            // BPRERC2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(398, 247);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "BPRERC2";
            this.Text = "Bad Pixel Replacement";
            this.FormClosing += new FormClosingEventHandler(this.BPRERC2_FormClosing);
            this.Load += new EventHandler(this.BPRERC2_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
