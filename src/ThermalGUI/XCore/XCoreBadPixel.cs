/*
 * A WinForms dialog that drives a thermal core over a serial port so the user can mark and unmark
 * individual pixels at a movable cursor. On load it turns off auto-NUC and, for most modules, the
 * reticle. It then writes the bridge bytes, reads the stored pixel count and centres the cursor.
 * Every move, whether from buttons, arrow or numpad keys, typed coordinates, or quadrant and zoom
 * changes, edits Sx/Sy and then calls UpdateCoordinates. That call clamps the values to the
 * selected view, sends the position to the device and refreshes the text boxes. Set and Unset send
 * the current position and adjust a local counter, and closing the form sends AutoBadPixelsClear.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.IO.Ports;

namespace ThermalGUI.XCore
{
    public class XCoreBadPixel : Form
    {
        /// <summary>
        /// Scratch bytes overwritten by Set_Click, Delete_Click and SetCursorPosition on every
        /// call; nothing reads them between calls.
        /// </summary>
        private byte yHigh;
        private byte yLow;
        private byte xHigh;
        private byte xLow;
        /// <summary>
        /// Static, so it is shared by every instance of this form; it records the last 2-point
        /// state sent so that checkBox1_CheckedChanged writes only on a real change.
        /// </summary>
        private static CheckState previosState;
        private static CheckState previosStateZoom;
        private SerialCom serialPort;
        private ThermalGUI evdebexGui;
        private GroupBox groupBox1;
        private CheckBox NucTypeCheckBox;
        private Button NUCbtn;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Button LeftFast;
        private Button Slow_Up;
        private Button RightFast;
        private Button FastDown;
        private Button Fast_Up;
        private Button SlowDown;
        private Button RightSlow;
        private Button LeftSlow;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private TextBox TxtBox_Y;
        private TextBox TxtBox_X;
        private GroupBox groupBox3;
        private TextBox BPCountTbx;
        private Button ResetBtn;
        private CheckBox checkBox1;
        private Button Set;
        private Button Delete;
        private Button Save;
        private Button FullScreen;
        private RadioButton ThirdQuadrant;
        private RadioButton ForthQuadrant;
        private RadioButton SecondQuadrant;
        private RadioButton FirstQuadrant;
        private Button DeleteVerticalLine;
        private Button DeleteHorizontalLine;
        /// <summary>
        /// Local mirror of the device count: loaded by GetBPCount, incremented by Set, decremented
        /// by Delete and zeroed by Reset, and never re-read from the device after those writes.
        /// </summary>
        private int badPixelsCounter = 0;
        /// <summary>
        /// Set to 0 by ZoomX1 and to 1 by the x2 radio handler.
        /// </summary>
        private int zoomState = 0;
        /// <summary>
        /// Written once in the Load handler, before the pixel count is requested.
        /// </summary>
        public Byte[] XCoreDevicesFullBridge = cmdERC2.XCoreBridge;
        public Byte[] XCoreDirectBridge = new byte[] { 0xE6, 0x05, 0x00, 0x02, 0x00 };
        private IContainer components = null;
        /// <summary>
        /// Relative path, so it resolves against the process working directory.
        /// </summary>
        private IniParser parser = new IniParser(@"Resources\start.ini");

        /// <summary>
        /// InitializeComponent must run first because every following line dereferences controls it
        /// creates; the designer texts are then replaced with values from the ini file.
        /// </summary>
        public XCoreBadPixel(ThermalGUI _evdebexGui, SerialCom s)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            serialPort = s;
            Icon = new Icon(@"Resources\" + parser.GetSetting("Ikcon", "text"));
            Save.Text = parser.GetSetting("SaveSnap", "text");
            Set.Text = parser.GetSetting("Set", "text");
            Delete.Text = parser.GetSetting("Delete", "text");
            ResetBtn.Text = parser.GetSetting("Reset", "text");
            FirstQuadrant.Text = parser.GetSetting("FristQ", "text");
            SecondQuadrant.Text = parser.GetSetting("SecondQ", "text");
            ThirdQuadrant.Text = parser.GetSetting("ThirdQ", "text");
            ForthQuadrant.Text = parser.GetSetting("ForthQ", "text");
            FullScreen.Text = parser.GetSetting("FullImage", "text");
            NucTypeCheckBox.Text = parser.GetSetting("InternalNUC", "text");
            checkBox1.Text = parser.GetSetting("TwoPointOn", "text");
            groupBox3.Text = parser.GetSetting("PixelCount", "text");
            groupBox4.Text = parser.GetSetting("Coordinates", "text");
            DeleteHorizontalLine.Text = parser.GetSetting("DeleteHorizLine", "text");
            DeleteVerticalLine.Text = parser.GetSetting("DeleteVertLine", "text");
            radioButton1.Text = parser.GetSetting("Zoomx1", "text");
            radioButton2.Text = parser.GetSetting("Zoomx2", "text");
        }

        /// <summary>
        /// Defaults to 319,239, the centre of the 0–639 by 0–479 range that CoordinateCalculation
        /// uses when no quadrant is selected.
        /// </summary>
        short sX = 319;
        short sY = 239;
        public short Sx
        {
            get { return sX; }
            set { sX = value; }
        }
        public short Sy
        {
            get { return sY; }
            set { sY = value; }
        }
        

        /// <summary>
        /// previosState is seeded from the designer's Checked state, so the first uncheck sends
        /// Disable2PointNUC. Load then runs the maintenance commands, the bridge write and the
        /// count read before it sends the first cursor position.
        /// </summary>
        private void XCoreBadPixel_Load(object sender, EventArgs e)
        {
            previosState = checkBox1.CheckState;
            MaintananceMode();
            serialPort.PortWrite(XCoreDevicesFullBridge); //it needed to set working bridge to full XCore
            serialPort.WaitForBytes(500);
            GetBPCount();
            Sx = 319;
            Sy = 239;
            UpdateCoordinates();
            serialPort.WaitForBytes();            
        }

        /// <summary>
        /// The reticle-off command is skipped only when evdebexGui.module equals 39; the
        /// auto-NUC-off command is always sent, followed by a 100 ms sleep.
        /// </summary>
        private void MaintananceMode()
        {
            serialPort.PortWrite(cmdUtil.CheckSumD(cmdUtil.setAutoNUCOff));
            serialPort.WaitForBytes();
            Thread.Sleep(100);
            if (evdebexGui.module != 39)
            {
                serialPort.PortWrite(cmdUtil.CheckSumD(cmdUtil.setReticleOff));
                serialPort.WaitForBytes(500);
            }

        }

        /// <summary>
        /// Fast moves step 15 pixels and slow moves step 1; UpdateCoordinates does the clamping.
        /// For example, Sx=5 moved fast left gives -10, which clamps to 0 with no quadrant
        /// selected, or to 320 in the first quadrant.
        /// </summary>
        private void LeftFast_Click(object sender, EventArgs e)
        {
            
            Sx = (short)(Sx - 15);
            UpdateCoordinates();
        }

        private void LeftSlow_Click(object sender, EventArgs e)
        {
            
            Sx--;
            UpdateCoordinates();
        }

        /// <summary>
        /// Runs before the focused control sees the key, so arrows and numpad 2/4/6/8 move the
        /// cursor even while a text box has focus. Returning true consumes the key, and any other
        /// key returns false.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Up)
            {
                

                Sy--;
                UpdateCoordinates();
               
                return true;
            }
            if (keyData == Keys.Down)
            {
                Sy++;
                UpdateCoordinates();
                return true;
            }
            
            if (keyData == Keys.Left)
            {
                Sx--;
                UpdateCoordinates();
                return true;
            }
            if (keyData == Keys.Right)
            {
                Sx++;
                UpdateCoordinates();
                return true;
            }
            if (keyData == Keys.NumPad6)
            {
                Sx = (short)(Sx + 15);
                UpdateCoordinates();
                return true;
            }
            if (keyData == Keys.NumPad4)
            {
                Sx = (short)(Sx - 15);
                UpdateCoordinates();
                return true;
            }
            if (keyData == Keys.NumPad8)
            {
                Sy = (short)(Sy - 15);
                UpdateCoordinates();
                return true;
            }
            if (keyData == Keys.NumPad2)
            {
                Sy = (short)(Sy + 15);
                UpdateCoordinates();
                return true;
            }
            else
            {

                return false;
            }
        }

        /// <summary>
        /// The clamp must come before UpdateCursor, so the device receives the same in-range value
        /// that the text boxes then show.
        /// </summary>
        void UpdateCoordinates()
        {
            CoordinateCalculation();
            UpdateCursor(Sx, Sy);
            UpdateTextBoxes();
        }

        /// <summary>
        /// Marshals to the UI thread through Invoke when called from another thread; otherwise it
        /// writes the boxes directly.
        /// </summary>
        void UpdateTextBoxes()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    TxtBox_X.Text = Sx.ToString();
                    TxtBox_Y.Text = Sy.ToString();
                }));
            }
            else
            {
                TxtBox_X.Text = Sx.ToString();
                TxtBox_Y.Text = Sy.ToString();
            }
        }

        private void RightFast_Click(object sender, EventArgs e)
        {
            
            Sx = (short)(Sx + 15);
            UpdateCoordinates();
        }

        private void RightSlow_Click(object sender, EventArgs e)
        {
            
            Sx++;
            UpdateCoordinates();
        }

        /// <summary>
        /// Ranges follow the checked radio button. First: x 320–639, y 0–239. Second: x 0–319, y
        /// 0–239. Third: x 0–319, y 240–479. Fourth: x 320–639, y 240–479. No quadrant gives the
        /// full 640×480 frame. For example, in the fourth quadrant Sx=700 becomes 639 and Sy=100
        /// becomes 240. All these radio buttons share groupBox1 with the zoom radios, so checking a
        /// zoom radio clears the quadrant and the full range applies.
        /// </summary>
        void CoordinateCalculation()
        {
            if (FirstQuadrant.Checked == true)
            {
                if (Sx >= 640) { Sx = 639; } else if (Sx < 320) { Sx = 320; }
                if (Sy >= 240) { Sy = 239; } else if (Sy < 0) { Sy = 0; }
            }
            else if (SecondQuadrant.Checked == true)
            {
                if (Sx >= 320) { Sx = 319; } else if (Sx < 0) { Sx = 0; }
                if (Sy >= 240) { Sy = 239; } else if (Sy < 0) { Sy = 0; }
            }
            else if (ThirdQuadrant.Checked == true)
            {
                if (Sx >= 320) { Sx = 319; } else if (Sx < 0) { Sx = 0; }
                if (Sy >= 480) { Sy = 479; } else if (Sy < 240) { Sy = 240; }
            }
            else if (ForthQuadrant.Checked == true)
            {
                if (Sx >= 640) { Sx = 639; } else if (Sx < 320) { Sx = 320; }
                if (Sy >= 480) { Sy = 479; } else if (Sy < 240) { Sy = 240; }
            }
            else
            {
                if (Sx >= 640) { Sx = 639; } else if (Sx < 0) { Sx = 0; }
                if (Sy >= 480) { Sy = 479; } else if (Sy < 0) { Sy = 0; }
            
            }

        }

        /// <summary>
        /// The 250 ms sleep blocks the UI thread; no reply is read.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            Byte[] cmd = cmdUtil.CheckSumD(cmdERC2.SaveBPR);
            serialPort.PortWrite(cmd);
            Thread.Sleep(250);
        }

        /// <summary>
        /// The payload is little-endian: xLow, xHigh, yLow, yHigh. For example, Sx=479 (0x01DF) and
        /// Sy=359 (0x0167) give DF 01 67 01. It is appended to InsertBPInFlash and passed to
        /// CheckSumD. The counter increments on every press, so pressing twice on the same pixel
        /// counts twice.
        /// </summary>
        private void Set_Click(object sender, EventArgs e)
        {
            xHigh = (byte)((Sx & 0xFF00) >> 8);
            xLow = (byte)(Sx & 0x00FF);
            yHigh = (byte)((Sy & 0xFF00) >> 8);
            yLow = (byte)(Sy & 0x00FF);
            byte[] data = new byte[] { xLow, xHigh, yLow, yHigh };
            byte[] cmd = cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.InsertBPInFlash, data));
            serialPort.PortWrite(cmd);
            Thread.Sleep(250);
            BPCountTbx.Text = (++badPixelsCounter).ToString();

        }

        /// <summary>
        /// Builds the same four-byte little-endian payload as Set_Click without sending anything;
        /// UpdateCursor does the sending.
        /// </summary>
        private byte[] SetCursorPosition(int x, int y)
        {
            xHigh = (byte)((x & 0xFF00) >> 8);
            xLow = (byte)(x & 0x00FF);
            yHigh = (byte)((y & 0xFF00) >> 8);
            yLow = (byte)(y & 0x00FF);
            byte[] xy = new byte[] { xLow, xHigh, yLow, yHigh };
            return xy;
        }

        private void Slow_Up_Click(object sender, EventArgs e)
        {
            Sy--;
            UpdateCoordinates();
        }

        private void SlowDown_Click(object sender, EventArgs e)
        {
            Sy++;
            UpdateCoordinates();
        }

        /// <summary>
        /// The parameters shadow the Sx/Sy properties. The 100 ms sleep runs on the UI thread after
        /// every move, so held keys repeat at most about ten positions per second.
        /// </summary>
        void UpdateCursor(int Sx, int Sy)
        {
            Byte[] cmd = cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetCursorPos, SetCursorPosition(Sx, Sy)));
            serialPort.PortWrite(cmd);
            Thread.Sleep(100);
        }

        /// <summary>
        /// The previosState checks stop duplicate Enable/Disable writes when CheckedChanged fires
        /// without the state differing from the last one sent.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                if (previosState == CheckState.Unchecked)
                {
                    Byte[] cmd = cmdUtil.CheckSumD(cmdERC2.Enable2PointNUC);
                    serialPort.PortWrite(cmd);
                    previosState = checkBox1.CheckState;
                }
            }
            else if (checkBox1.Checked == false)
            {
                if (previosState == CheckState.Checked)
                {
                    Byte[] cmd = cmdUtil.CheckSumD(cmdERC2.Disable2PointNUC);
                    serialPort.PortWrite(cmd);
                    previosState = checkBox1.CheckState;
                }

            }

        }

        /// <summary>
        /// Picks the centre of each quadrant's clamp range: for example, the first quadrant spans x
        /// 320–639 and y 0–239, which gives 479,119.
        /// </summary>
        void RecalculateCoordinates()
        {
            if (FirstQuadrant.Checked == true) { Sx = 479; Sy = 119; }
            else if (SecondQuadrant.Checked == true) { Sx = 159; Sy = 119; }
            else if (ThirdQuadrant.Checked == true) { Sx = 159; Sy = 359; }
            else if (ForthQuadrant.Checked == true) { Sx = 479; Sy = 359; }
            else { Sx = 319; Sy = 239; }
                         
        }

        private void Zoom1Btn_Click(object sender, EventArgs e)
        {
            Byte[] cmd = cmdUtil.CheckSumD(cmdERC2.ZoomX1ByReticle);
            serialPort.PortWrite(cmd);
        }

        private void Zoom2Btn_Click(object sender, EventArgs e)
        {
            Byte[] cmd = cmdUtil.CheckSumD(cmdERC2.ZoomX2Center);
            serialPort.PortWrite(cmd);
        }

        /// <summary>
        /// CheckedChanged fires on both the button losing and the button gaining the check, so only
        /// the newly checked case acts.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
            {
                ZoomX1();
            }
        }

        /// <summary>
        /// Resets the cursor to the full-frame centre; checking radioButton1 has already cleared
        /// any quadrant, so the full 0–639 by 0–479 clamp applies.
        /// </summary>
        private void ZoomX1()
        {
            serialPort.PortWrite(cmdUtil.CheckSumD(cmdERC2.ZoomX1ByReticle));
            zoomState = 0;
            serialPort.WaitForBytes(100);
            Sx = 319;
            Sy = 239;
            UpdateCoordinates();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked == true)
            {
                serialPort.PortWrite(cmdUtil.CheckSumD(cmdERC2.ZoomX2Center));
                zoomState = 1;
                serialPort.WaitForBytes(100);
                Sx = 319;
                Sy = 239;
                UpdateCoordinates();
                
            }
        }

        /// <summary>
        /// Sets Checked and relies on radioButton1_CheckedChanged to call ZoomX1; if radioButton1
        /// is already checked, no event fires and nothing is sent.
        /// </summary>
        private void FullScreen_Click(object sender, EventArgs e)
        {
            radioButton1.Checked = true;
        }

        private void ResetBtn_Click(object sender, EventArgs e)
        {
            // Two zero bytes are appended to SetBadPixelsNumber, matching the counter reset to 0
            // below.
            Byte[] cmd = cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.SetBadPixelsNumber, new byte[2]));
            serialPort.PortWrite(cmd);
            badPixelsCounter = 0;
            BPCountTbx.Text = badPixelsCounter.ToString();
        }

        private void NUCbtn_Click(object sender, EventArgs e)
        {
            Byte[] cmd = cmdUtil.CheckSumD(cmdERC2.MakeNUC);
            serialPort.PortWrite(cmd);
            Thread.Sleep(250);
        }

        /// <summary>
        /// Both Checked values are covered, so cmd is always assigned before PortWrite; the label
        /// text switches together with the command.
        /// </summary>
        private void NucTypeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Byte[] cmd = null;
            if (NucTypeCheckBox.Checked)
            {
                NucTypeCheckBox.Text = parser.GetSetting("ExternalNUC", "text");
                cmd = cmdUtil.CheckSumD(cmdERC2.ExternalNUC);
            }
            else if (!NucTypeCheckBox.Checked)
            {
                NucTypeCheckBox.Text = parser.GetSetting("InternalNUC", "text");
                cmd = cmdUtil.CheckSumD(cmdERC2.InternalNUC);
            }
            serialPort.PortWrite(cmd);
        }

        private void TxtBox_X_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                UpdateCursorFromEnteredText();
        }
        private void TxtBox_Y_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                UpdateCursorFromEnteredText();
        }

        /// <summary>
        /// Both boxes must parse as short or the method returns silently with the cursor unchanged.
        /// For example, "70000" fails to parse, while "1000" parses and is then clamped to 639 or
        /// 479.
        /// </summary>
        void UpdateCursorFromEnteredText()
        {
            short x, y;
            if (!short.TryParse(TxtBox_X.Text, out x) || !short.TryParse(TxtBox_Y.Text, out y))
                return;
            Sx = x;
            Sy = y;
            UpdateCoordinates();
        }

        void ClearAutoBPR()
        {
            // Sent as stored, without passing through CheckSumD.
            serialPort.PortWrite(cmdERC2.AutoBadPixelsDeselect);
        }

        /// <summary>
        /// The request is sent without CheckSumD, and the reply is taken from serialPort.DataBytes
        /// after a 50 ms wait. It is accepted only if byte 0 is 0xA8, the length exceeds 5, byte 2
        /// is 0x10 and byte 3 is 0x04. Any other reply leaves the counter and text box unchanged.
        /// </summary>
        void GetBPCount()
        {
            serialPort.PortWrite(cmdERC2.GetBadPixelsNumber);
            serialPort.WaitForBytes(50);
            byte[] bytesRercived = serialPort.DataBytes;
            if (bytesRercived != null)
            {
                if (bytesRercived[0] == 0xA8)
                {
                    if (bytesRercived.Length > 5)
                    {
                        if (bytesRercived[2] == 0x10)
                        {
                            if (bytesRercived[3] == 0x04)
                            {
                                // Big-endian, unlike the coordinate payloads: bytes 0x01, 0x2C
                                // give 300.
                                badPixelsCounter = (bytesRercived[4] << 8) | bytesRercived[5];
                                BPCountTbx.Text = badPixelsCounter.ToString();
                            }
                        }
                    }
                }
            }
        }

        private void Fast_Up_Click(object sender, EventArgs e)
        {
            
            Sy = (short)(Sy - 15);
            UpdateCoordinates();
        }

        private void FastDown_Click(object sender, EventArgs e)
        {
            
            Sy = (short)(Sy + 15);
            UpdateCoordinates();
        }

        /// <summary>
        /// Same little-endian coordinate encoding as Set_Click, but with DeleteBPFromFlash and no
        /// sleep; the counter is decremented without any check on its value.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            
            xHigh = (byte)((Sx & 0xFF00) >> 8);
            xLow = (byte)(Sx & 0x00FF);
            yHigh = (byte)((Sy & 0xFF00) >> 8);
            yLow = (byte)(Sy & 0x00FF);
            byte[] data = new byte[] { xLow, xHigh, yLow, yHigh };
            byte[] cmd = cmdUtil.CheckSumD(cmdUtil.Concat(cmdERC2.DeleteBPFromFlash, data));
            serialPort.PortWrite(cmd);
            BPCountTbx.Text = (--badPixelsCounter).ToString();
        }

        /// <summary>
        /// Each quadrant handler sends its zoom command, waits 50 ms and moves the cursor to that
        /// quadrant's centre; the handler acts only when its button becomes checked.
        /// </summary>
        private void FirstQuadrant_CheckedChanged(object sender, EventArgs e)
        {
            if (FirstQuadrant.Checked == true)
            {
                serialPort.PortWrite(cmdUtil.CheckSumD(cmdERC2.ZoomQuadrant1));
                Sx = 479; Sy = 119;
                serialPort.WaitForBytes(50);
                UpdateCoordinates();
            }
        }

        private void SecondQuadrant_CheckedChanged(object sender, EventArgs e)
        {
            if (SecondQuadrant.Checked == true)
            {
                serialPort.PortWrite(cmdUtil.CheckSumD(cmdERC2.ZoomQuadrant2));
                serialPort.WaitForBytes(50);
                Sx = 159; Sy = 119;
                UpdateCoordinates();
            }
        }

        private void ThirdQuadrant_CheckedChanged(object sender, EventArgs e)
        {
            if (ThirdQuadrant.Checked == true)
            {
                serialPort.PortWrite(cmdUtil.CheckSumD(cmdERC2.ZoomQuadrant3));
                serialPort.WaitForBytes(50);
                Sx = 159; Sy = 359;
                UpdateCoordinates();
            }
        }

        private void ForthQuadrant_CheckedChanged(object sender, EventArgs e)
        {
            if (ForthQuadrant.Checked == true)
            {
                serialPort.PortWrite(cmdUtil.CheckSumD(cmdERC2.ZoomQuadrant4));
                serialPort.WaitForBytes(50);
                Sx = 479; Sy = 359;
                UpdateCoordinates();
            }
        }

        private void DeleteHorizontalLine_Click(object sender, EventArgs e)
        {
            // Sent as stored, without CheckSumD and without a coordinate payload.
            serialPort.PortWrite(cmdERC2.DeleteHorizLine);            
        }

        private void DeleteVerticalLine_Click(object sender, EventArgs e)
        {
            serialPort.PortWrite(cmdERC2.DeleteVerticleLine);
        }

        private void XCoreBadPixel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // AutoBadPixelsClear goes through CheckSumD, and the modal message box blocks until
            // dismissed.
            Byte[] cmd = cmdUtil.CheckSumD(cmdERC2.AutoBadPixelsClear);
            serialPort.PortWrite(cmd);
            MessageBox.Show("Please, restart device!");
        }

        /// <summary>
        /// radioButton1.Checked and checkBox1.Checked are set before their CheckedChanged handlers
        /// are attached, so building the form sends nothing over serialPort.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ThirdQuadrant = new System.Windows.Forms.RadioButton();
            this.ForthQuadrant = new System.Windows.Forms.RadioButton();
            this.SecondQuadrant = new System.Windows.Forms.RadioButton();
            this.FirstQuadrant = new System.Windows.Forms.RadioButton();
            this.FullScreen = new System.Windows.Forms.Button();
            this.NucTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.NUCbtn = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.LeftFast = new System.Windows.Forms.Button();
            this.Slow_Up = new System.Windows.Forms.Button();
            this.RightFast = new System.Windows.Forms.Button();
            this.FastDown = new System.Windows.Forms.Button();
            this.Fast_Up = new System.Windows.Forms.Button();
            this.SlowDown = new System.Windows.Forms.Button();
            this.RightSlow = new System.Windows.Forms.Button();
            this.LeftSlow = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DeleteVerticalLine = new System.Windows.Forms.Button();
            this.DeleteHorizontalLine = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.TxtBox_Y = new System.Windows.Forms.TextBox();
            this.TxtBox_X = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.BPCountTbx = new System.Windows.Forms.TextBox();
            this.ResetBtn = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.Set = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.Controls.Add(this.ThirdQuadrant);
            this.groupBox1.Controls.Add(this.ForthQuadrant);
            this.groupBox1.Controls.Add(this.SecondQuadrant);
            this.groupBox1.Controls.Add(this.FirstQuadrant);
            this.groupBox1.Controls.Add(this.FullScreen);
            this.groupBox1.Controls.Add(this.NucTypeCheckBox);
            this.groupBox1.Controls.Add(this.NUCbtn);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.LeftFast);
            this.groupBox1.Controls.Add(this.Slow_Up);
            this.groupBox1.Controls.Add(this.RightFast);
            this.groupBox1.Controls.Add(this.FastDown);
            this.groupBox1.Controls.Add(this.Fast_Up);
            this.groupBox1.Controls.Add(this.SlowDown);
            this.groupBox1.Controls.Add(this.RightSlow);
            this.groupBox1.Controls.Add(this.LeftSlow);
            this.groupBox1.Location = new System.Drawing.Point(5, 13);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(353, 361);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // ThirdQuadrant
            this.ThirdQuadrant.AutoSize = true;
            this.ThirdQuadrant.Location = new System.Drawing.Point(7, 223);
            this.ThirdQuadrant.Name = "ThirdQuadrant";
            this.ThirdQuadrant.Size = new System.Drawing.Size(126, 21);
            this.ThirdQuadrant.TabIndex = 26;
            this.ThirdQuadrant.TabStop = true;
            this.ThirdQuadrant.Text = "Third Quadrant";
            this.ThirdQuadrant.UseVisualStyleBackColor = true;
            this.ThirdQuadrant.CheckedChanged += new System.EventHandler(this.ThirdQuadrant_CheckedChanged);
            // ForthQuadrant
            this.ForthQuadrant.AutoSize = true;
            this.ForthQuadrant.Location = new System.Drawing.Point(214, 223);
            this.ForthQuadrant.Name = "ForthQuadrant";
            this.ForthQuadrant.Size = new System.Drawing.Size(126, 21);
            this.ForthQuadrant.TabIndex = 25;
            this.ForthQuadrant.TabStop = true;
            this.ForthQuadrant.Text = "Forth Quadrant";
            this.ForthQuadrant.UseVisualStyleBackColor = true;
            this.ForthQuadrant.CheckedChanged += new System.EventHandler(this.ForthQuadrant_CheckedChanged);
            // SecondQuadrant
            this.SecondQuadrant.AutoSize = true;
            this.SecondQuadrant.Location = new System.Drawing.Point(7, 30);
            this.SecondQuadrant.Name = "SecondQuadrant";
            this.SecondQuadrant.Size = new System.Drawing.Size(141, 21);
            this.SecondQuadrant.TabIndex = 24;
            this.SecondQuadrant.TabStop = true;
            this.SecondQuadrant.Text = "Second Quadrant";
            this.SecondQuadrant.UseVisualStyleBackColor = true;
            this.SecondQuadrant.CheckedChanged += new System.EventHandler(this.SecondQuadrant_CheckedChanged);
            // FirstQuadrant
            this.FirstQuadrant.AutoSize = true;
            this.FirstQuadrant.Location = new System.Drawing.Point(214, 30);
            this.FirstQuadrant.Name = "FirstQuadrant";
            this.FirstQuadrant.Size = new System.Drawing.Size(120, 21);
            this.FirstQuadrant.TabIndex = 23;
            this.FirstQuadrant.TabStop = true;
            this.FirstQuadrant.Text = "First Quadrant";
            this.FirstQuadrant.UseVisualStyleBackColor = true;
            this.FirstQuadrant.CheckedChanged += new System.EventHandler(this.FirstQuadrant_CheckedChanged);
            // FullScreen
            this.FullScreen.BackColor = System.Drawing.Color.White;
            this.FullScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FullScreen.ForeColor = System.Drawing.Color.Black;
            this.FullScreen.Location = new System.Drawing.Point(155, 108);
            this.FullScreen.Margin = new System.Windows.Forms.Padding(4);
            this.FullScreen.Name = "FullScreen";
            this.FullScreen.Size = new System.Drawing.Size(51, 47);
            this.FullScreen.TabIndex = 23;
            this.FullScreen.Text = "Full";
            this.FullScreen.UseVisualStyleBackColor = false;
            this.FullScreen.Click += new System.EventHandler(this.FullScreen_Click);
            // NucTypeCheckBox
            this.NucTypeCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.NucTypeCheckBox.BackColor = System.Drawing.Color.White;
            this.NucTypeCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.NucTypeCheckBox.Location = new System.Drawing.Point(126, 314);
            this.NucTypeCheckBox.Name = "NucTypeCheckBox";
            this.NucTypeCheckBox.Size = new System.Drawing.Size(107, 36);
            this.NucTypeCheckBox.TabIndex = 18;
            this.NucTypeCheckBox.Text = "Internal";
            this.NucTypeCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NucTypeCheckBox.UseVisualStyleBackColor = false;
            this.NucTypeCheckBox.CheckedChanged += new System.EventHandler(this.NucTypeCheckBox_CheckedChanged);
            // NUCbtn
            this.NUCbtn.BackColor = System.Drawing.Color.White;
            this.NUCbtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.NUCbtn.ForeColor = System.Drawing.Color.Black;
            this.NUCbtn.Location = new System.Drawing.Point(126, 274);
            this.NUCbtn.Margin = new System.Windows.Forms.Padding(4);
            this.NUCbtn.Name = "NUCbtn";
            this.NUCbtn.Size = new System.Drawing.Size(107, 33);
            this.NUCbtn.TabIndex = 22;
            this.NUCbtn.Text = "NUC";
            this.NUCbtn.UseVisualStyleBackColor = false;
            this.NUCbtn.Click += new System.EventHandler(this.NUCbtn_Click);
            // radioButton1
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(7, 303);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(86, 21);
            this.radioButton1.TabIndex = 20;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Zoom X1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // radioButton2
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(248, 303);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(86, 21);
            this.radioButton2.TabIndex = 21;
            this.radioButton2.Text = "Zoom X2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // LeftFast
            this.LeftFast.BackColor = System.Drawing.Color.White;
            this.LeftFast.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LeftFast.ForeColor = System.Drawing.Color.Black;
            this.LeftFast.Location = new System.Drawing.Point(22, 108);
            this.LeftFast.Margin = new System.Windows.Forms.Padding(4);
            this.LeftFast.Name = "LeftFast";
            this.LeftFast.Size = new System.Drawing.Size(67, 47);
            this.LeftFast.TabIndex = 7;
            this.LeftFast.Text = "˂ ˂";
            this.LeftFast.UseVisualStyleBackColor = false;
            this.LeftFast.Click += new System.EventHandler(this.LeftFast_Click);
            // Slow_Up
            this.Slow_Up.BackColor = System.Drawing.Color.White;
            this.Slow_Up.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.Slow_Up.ForeColor = System.Drawing.Color.Black;
            this.Slow_Up.Location = new System.Drawing.Point(155, 72);
            this.Slow_Up.Margin = new System.Windows.Forms.Padding(4);
            this.Slow_Up.Name = "Slow_Up";
            this.Slow_Up.Size = new System.Drawing.Size(51, 28);
            this.Slow_Up.TabIndex = 0;
            this.Slow_Up.Text = "˄";
            this.Slow_Up.UseVisualStyleBackColor = false;
            this.Slow_Up.Click += new System.EventHandler(this.Slow_Up_Click);
            // RightFast
            this.RightFast.BackColor = System.Drawing.Color.White;
            this.RightFast.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.RightFast.ForeColor = System.Drawing.Color.Black;
            this.RightFast.Location = new System.Drawing.Point(273, 108);
            this.RightFast.Margin = new System.Windows.Forms.Padding(4);
            this.RightFast.Name = "RightFast";
            this.RightFast.Size = new System.Drawing.Size(67, 47);
            this.RightFast.TabIndex = 5;
            this.RightFast.Text = "˃ ˃";
            this.RightFast.UseVisualStyleBackColor = false;
            this.RightFast.Click += new System.EventHandler(this.RightFast_Click);
            // FastDown
            this.FastDown.BackColor = System.Drawing.Color.White;
            this.FastDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.FastDown.ForeColor = System.Drawing.Color.Black;
            this.FastDown.Location = new System.Drawing.Point(155, 206);
            this.FastDown.Margin = new System.Windows.Forms.Padding(4);
            this.FastDown.Name = "FastDown";
            this.FastDown.Size = new System.Drawing.Size(51, 52);
            this.FastDown.TabIndex = 6;
            this.FastDown.Text = "˅\r\n˅\r\n";
            this.FastDown.UseVisualStyleBackColor = false;
            this.FastDown.Click += new System.EventHandler(this.FastDown_Click);
            // Fast_Up
            this.Fast_Up.BackColor = System.Drawing.Color.White;
            this.Fast_Up.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Fast_Up.ForeColor = System.Drawing.Color.Black;
            this.Fast_Up.Location = new System.Drawing.Point(155, 13);
            this.Fast_Up.Margin = new System.Windows.Forms.Padding(4);
            this.Fast_Up.Name = "Fast_Up";
            this.Fast_Up.Size = new System.Drawing.Size(51, 52);
            this.Fast_Up.TabIndex = 4;
            this.Fast_Up.Text = "˄\r\n˄\r\n";
            this.Fast_Up.UseVisualStyleBackColor = false;
            this.Fast_Up.Click += new System.EventHandler(this.Fast_Up_Click);
            // SlowDown
            this.SlowDown.BackColor = System.Drawing.Color.White;
            this.SlowDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.SlowDown.ForeColor = System.Drawing.Color.Black;
            this.SlowDown.Location = new System.Drawing.Point(155, 171);
            this.SlowDown.Margin = new System.Windows.Forms.Padding(4);
            this.SlowDown.Name = "SlowDown";
            this.SlowDown.Size = new System.Drawing.Size(51, 28);
            this.SlowDown.TabIndex = 2;
            this.SlowDown.Text = "˅";
            this.SlowDown.UseVisualStyleBackColor = false;
            this.SlowDown.Click += new System.EventHandler(this.SlowDown_Click);
            // RightSlow
            this.RightSlow.BackColor = System.Drawing.Color.White;
            this.RightSlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.RightSlow.ForeColor = System.Drawing.Color.Black;
            this.RightSlow.Location = new System.Drawing.Point(214, 108);
            this.RightSlow.Margin = new System.Windows.Forms.Padding(4);
            this.RightSlow.Name = "RightSlow";
            this.RightSlow.Size = new System.Drawing.Size(51, 47);
            this.RightSlow.TabIndex = 3;
            this.RightSlow.Text = "˃";
            this.RightSlow.UseVisualStyleBackColor = false;
            this.RightSlow.Click += new System.EventHandler(this.RightSlow_Click);
            // LeftSlow
            this.LeftSlow.BackColor = System.Drawing.Color.White;
            this.LeftSlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LeftSlow.ForeColor = System.Drawing.Color.Black;
            this.LeftSlow.Location = new System.Drawing.Point(97, 108);
            this.LeftSlow.Margin = new System.Windows.Forms.Padding(4);
            this.LeftSlow.Name = "LeftSlow";
            this.LeftSlow.Size = new System.Drawing.Size(51, 47);
            this.LeftSlow.TabIndex = 1;
            this.LeftSlow.Text = "˂";
            this.LeftSlow.UseVisualStyleBackColor = false;
            this.LeftSlow.Click += new System.EventHandler(this.LeftSlow_Click);
            // groupBox2
            this.groupBox2.Controls.Add(this.DeleteVerticalLine);
            this.groupBox2.Controls.Add(this.DeleteHorizontalLine);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.ResetBtn);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.Set);
            this.groupBox2.Controls.Add(this.Delete);
            this.groupBox2.Controls.Add(this.Save);
            this.groupBox2.Location = new System.Drawing.Point(366, 13);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(253, 360);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            // DeleteVerticalLine
            this.DeleteVerticalLine.BackColor = System.Drawing.Color.White;
            this.DeleteVerticalLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.DeleteVerticalLine.ForeColor = System.Drawing.Color.Black;
            this.DeleteVerticalLine.Location = new System.Drawing.Point(21, 318);
            this.DeleteVerticalLine.Margin = new System.Windows.Forms.Padding(4);
            this.DeleteVerticalLine.Name = "DeleteVerticalLine";
            this.DeleteVerticalLine.Size = new System.Drawing.Size(208, 28);
            this.DeleteVerticalLine.TabIndex = 18;
            this.DeleteVerticalLine.Text = "Delete Column";
            this.DeleteVerticalLine.UseVisualStyleBackColor = false;
            this.DeleteVerticalLine.Click += new System.EventHandler(this.DeleteVerticalLine_Click);
            // DeleteHorizontalLine
            this.DeleteHorizontalLine.BackColor = System.Drawing.Color.White;
            this.DeleteHorizontalLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.DeleteHorizontalLine.ForeColor = System.Drawing.Color.Black;
            this.DeleteHorizontalLine.Location = new System.Drawing.Point(21, 274);
            this.DeleteHorizontalLine.Margin = new System.Windows.Forms.Padding(4);
            this.DeleteHorizontalLine.Name = "DeleteHorizontalLine";
            this.DeleteHorizontalLine.Size = new System.Drawing.Size(208, 28);
            this.DeleteHorizontalLine.TabIndex = 17;
            this.DeleteHorizontalLine.Text = "Delete Row";
            this.DeleteHorizontalLine.UseVisualStyleBackColor = false;
            this.DeleteHorizontalLine.Click += new System.EventHandler(this.DeleteHorizontalLine_Click);
            // groupBox4
            this.groupBox4.Controls.Add(this.TxtBox_Y);
            this.groupBox4.Controls.Add(this.TxtBox_X);
            this.groupBox4.Location = new System.Drawing.Point(12, 111);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(234, 76);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Pixel Coordinates (X,Y)";
            // TxtBox_Y
            this.TxtBox_Y.Location = new System.Drawing.Point(117, 35);
            this.TxtBox_Y.Name = "TxtBox_Y";
            this.TxtBox_Y.Size = new System.Drawing.Size(100, 22);
            this.TxtBox_Y.TabIndex = 1;
            this.TxtBox_Y.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBox_Y_KeyPress);
            // TxtBox_X
            this.TxtBox_X.Location = new System.Drawing.Point(9, 35);
            this.TxtBox_X.Name = "TxtBox_X";
            this.TxtBox_X.Size = new System.Drawing.Size(100, 22);
            this.TxtBox_X.TabIndex = 0;
            this.TxtBox_X.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBox_X_KeyPress);
            // groupBox3
            this.groupBox3.Controls.Add(this.BPCountTbx);
            this.groupBox3.Location = new System.Drawing.Point(11, 48);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(235, 56);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Pixels Count";
            // BPCountTbx
            this.BPCountTbx.Location = new System.Drawing.Point(118, 21);
            this.BPCountTbx.Name = "BPCountTbx";
            this.BPCountTbx.Size = new System.Drawing.Size(100, 22);
            this.BPCountTbx.TabIndex = 14;
            // ResetBtn
            this.ResetBtn.BackColor = System.Drawing.Color.White;
            this.ResetBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ResetBtn.ForeColor = System.Drawing.Color.Black;
            this.ResetBtn.Location = new System.Drawing.Point(129, 230);
            this.ResetBtn.Margin = new System.Windows.Forms.Padding(4);
            this.ResetBtn.Name = "ResetBtn";
            this.ResetBtn.Size = new System.Drawing.Size(100, 28);
            this.ResetBtn.TabIndex = 13;
            this.ResetBtn.Text = "Reset";
            this.ResetBtn.UseVisualStyleBackColor = false;
            this.ResetBtn.Click += new System.EventHandler(this.ResetBtn_Click);
            // checkBox1
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(21, 22);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(93, 21);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "2Point On";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // Set
            this.Set.BackColor = System.Drawing.Color.White;
            this.Set.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Set.ForeColor = System.Drawing.Color.Black;
            this.Set.Location = new System.Drawing.Point(21, 194);
            this.Set.Margin = new System.Windows.Forms.Padding(4);
            this.Set.Name = "Set";
            this.Set.Size = new System.Drawing.Size(100, 28);
            this.Set.TabIndex = 9;
            this.Set.Text = "Set";
            this.Set.UseVisualStyleBackColor = false;
            this.Set.Click += new System.EventHandler(this.Set_Click);
            // Delete
            this.Delete.BackColor = System.Drawing.Color.White;
            this.Delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Delete.ForeColor = System.Drawing.Color.Black;
            this.Delete.Location = new System.Drawing.Point(129, 194);
            this.Delete.Margin = new System.Windows.Forms.Padding(4);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(100, 28);
            this.Delete.TabIndex = 8;
            this.Delete.Text = "Unset";
            this.Delete.UseVisualStyleBackColor = false;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // Save
            this.Save.BackColor = System.Drawing.Color.White;
            this.Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Save.ForeColor = System.Drawing.Color.Black;
            this.Save.Location = new System.Drawing.Point(21, 230);
            this.Save.Margin = new System.Windows.Forms.Padding(4);
            this.Save.Name = "Save";
            this.Save.Size = new System.Drawing.Size(100, 28);
            this.Save.TabIndex = 10;
            this.Save.Text = "Save";
            this.Save.UseVisualStyleBackColor = false;
            this.Save.Click += new System.EventHandler(this.Save_Click);
            // XCoreBadPixel
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 386);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "XCoreBadPixel";
            this.Text = "BPR";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.XCoreBadPixel_FormClosed);
            this.Load += new System.EventHandler(this.XCoreBadPixel_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
