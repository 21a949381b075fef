/*
 * Moves a cursor on the device over the serial link and sends set, delete and save commands at its
 * position. Sy and Sx hold the cursor row and column; the arrow buttons change them by 1 or 15 and
 * then resend the position through SetCurPos. Load must run CheckModule first, because lineLength
 * decides both the starting centre and the format that Set and Delete use. In 384-wide mode, Set
 * and Delete send the byte fields left by the last SetCurPos call. Closing the form sends
 * cursorOff.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ThermalGUI
{
    public partial class Bad_Pix_Repl : Form
    {
        public ThermalGUI evdebexGui;
        public Password pass;
        public SerialPorts serialPorts;
        private SerialCom s;
        /// <summary>
        /// Cursor row; Sx on the next line is the column. Both are shared by every handler.
        /// </summary>
        private int Sy;
        private int Sx;
        /// <summary>
        /// These bytes are written by SetCurPos and by the 640-wide branches of Set_Click and
        /// Delete_Click. The 384-wide branches read them as they stand.
        /// </summary>
        private byte byteY;
        private byte byteXY;
        private byte byteX;
        private byte byte3;
        /// <summary>
        /// The relative path resolves against the working directory. The icon file name and the
        /// button and message texts come from it.
        /// </summary>
        private IniParser parser = new IniParser("Resources\\start.ini");
        /// <summary>
        /// Defaults to 384 and is replaced in Load by CheckModule.
        /// </summary>
        private decimal lineLength = 384; //1 строка (перевод y в соответствии с размером)
        public Bad_Pix_Repl(ThermalGUI _evdebexGui, SerialCom s)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
        }

        /// <summary>
        /// Курсор БПЯ - быстрый шаг вверх
        /// </summary>
        private void Fast_Up_Click(object sender, EventArgs e)
        {
            // Up lowers the row index. This handler calls SetCurPos directly, so it skips the
            // extra 100 ms pause that CursorMove adds.
            Sy -= 15;                         
            SetCurPos(Sy, Sx);
        }

        /// <summary>
        /// Перевод тпвк в режим работы
        /// </summary>
        public void OperationMode() 
        {
            s.PortWrite(cmdUtil.operational);
            // Gives the device 200 ms after the mode command before anything else is written.
            System.Threading.Thread.Sleep(200);
        }

        /// <summary>
        /// Перевод тпвк в режим настройки
        /// </summary>
        public void Maint()
        {                
            s.PortWrite(cmdUtil.maintenance);
            System.Threading.Thread.Sleep(200);
        }

        private void InitFunc()
        {
            string imgName = parser.GetSetting("Ikcon", "text");            
            Icon = new Icon("Resources\\" + imgName);
            Save.Text = parser.GetSetting("SaveSnap", "text");
            Set.Text = parser.GetSetting("Set", "text");
            Delete.Text = parser.GetSetting("Delete", "text");
        }

        private void Bad_Pix_Repl_Load(object sender, EventArgs e)
        {
            InitFunc();
            s.IsPortOpened();
            // Maintenance mode is requested before the module check and the first cursor
            // placement.
            s.PortWrite(cmdUtil.maintenance);
            // Must come before the branch below, because it sets lineLength, which picks the
            // starting point.
            CheckModule();
            // Starts at the frame centre: row 144, column 192 for 384 wide; otherwise row 240,
            // column 320.
            if (lineLength == 384)
            {              
                Sy = 144;
                Sx = 192;
                SetCurPos(Sy, Sx);
            }
            else
            {
                Sx = 320;
                Sy = 240;
                SetCurPos(Sy, Sx);
            }
            // Waits one second after placement, then switches the cursor on.
            System.Threading.Thread.Sleep(1000);
            s.PortWrite(cmdUtil.cursorOn);
        }

        private decimal CheckModule()
        {
            
            // Modules 3, 4 and 9 give 640; the others listed give 384. Any other value leaves
            // lineLength as it was.
            switch (evdebexGui.module)
            {
                case 0:
                    lineLength = 384;
                    break;
                case 1:
                    lineLength = 384;
                    break;
                case 2:
                    lineLength = 384;
                    break;
                case 3:
                    lineLength = 640;
                    break;
                case 4:
                    lineLength = 640;
                    break;
                case 5:
                    lineLength = 384;
                    break;
                case 6:
                    lineLength = 384;
                    break;
                case 7:
                    lineLength = 384;
                    break;
                case 8:
                    lineLength = 384;
                    break;
                case 9:
                    lineLength = 640;
                    break;
            }
            return lineLength;
        }

        /// <summary>
        /// Formats value as hex and left-pads it with zeros to four digits, then splits it into
        /// bytes, high first. For example, 300 gives "12C", then "012C", then {0x01, 0x2C}. 5 gives
        /// "05", then "0005", then {0x00, 0x05}.
        /// </summary>
        private byte[] Value(int value)
        {            
            string s = string.Format("{0:X2}", value);
            if (s.Length < 3)
            {
                s = s.Insert(s.Length - 2, "0");
            }
            if (s.Length < 4) s = s.Insert(s.Length - 3, "0");
            byte[] arr = new byte[s.Length / 2];
            for (int i = 0; i < s.Length; i += 2)
            {
                arr[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
            }
            return arr;
        }
        /// <summary>
        /// Курсор БПЯ - период строки, начало строки
        /// </summary>
        public void SetCurPos(int y, int x) 
        {
            // The position is sent as one linear offset, row times line length plus column. For
            // example, 144*384+192 = 55488 = 0x00D8C0, giving byteY=0x00, byteXY=0xD8 and
            // byteX=0xC0.
            decimal value = y * lineLength + x;
            byteY = (byte)((Convert.ToInt32(value) & 0xFF0000) >> 16);
            byteXY = (byte)((Convert.ToInt32(value) & 0xFF00) >> 8);
            byteX = (byte)(Convert.ToInt32(value) & 0xFF);
            // Payload is a zero byte followed by the offset low byte first, for example {0, 0xC0,
            // 0xD8, 0x00}.
            byte[] arr = new byte[] { 0, byteX, byteXY, byteY };
            // Maintenance is resent before every cursor command, with 250 ms after each write.
            s.PortWrite(cmdUtil.maintenance);
            System.Threading.Thread.Sleep(250);
            s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.setCursorBPR, arr)));
            System.Threading.Thread.Sleep(250);
        }

        /// <summary>
        /// Курсор БПЯ - задание
        /// </summary>
        private void Set_Click(object sender, EventArgs e)
        {
            byte[] data;
            // In 640 mode, column and row go as two 16-bit values, each low byte first. For
            // example, Sx=320 and Sy=240 give {0x40, 0x01, 0xF0, 0x00}. The shared byte fields are
            // overwritten here.
            if (lineLength == 640)
            {
                byteX = (byte)((Convert.ToInt32(Sx) & 0xFF00) >> 8);
                byte3 = (byte)(Convert.ToInt32(Sx) & 0xFF);
                byteY = (byte)((Convert.ToInt32(Sy) & 0xFF00) >> 8);
                byteXY = (byte)(Convert.ToInt32(Sy) & 0xFF);
                data = new byte[] { byte3, byteX, byteXY, byteY };
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.setBPR640, data)));
                return;
            }
            else 
            {
                // The three bytes of the linear offset from the latest SetCurPos, low byte first.
                data = new byte[] { byteX, byteXY, byteY };
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.setBPR320, data)));
            }
        }
        /// <summary>
        /// Курсор БПЯ - удаление
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            // Unlike Set_Click, this re-enters maintenance mode and waits 50 ms before building
            // the payload.
            s.PortWrite(cmdUtil.maintenance);            
            System.Threading.Thread.Sleep(50);
            byte[] data;
            if (lineLength == 640)
            {
                // Same column/row split as in Set_Click's 640 branch.
                byteX = (byte)((Convert.ToInt32(Sx) & 0xFF00) >> 8);
                byte3 = (byte)(Convert.ToInt32(Sx) & 0xFF);
                byteY = (byte)((Convert.ToInt32(Sy) & 0xFF00) >> 8);
                byteXY = (byte)(Convert.ToInt32(Sy) & 0xFF);
                data = new byte[] { byte3, byteX, byteXY, byteY };
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.deleteBPR640, data)));
                return;
            }
            else
            {
                // Uses the offset bytes from the latest SetCurPos, as in Set_Click.
                data = new byte[] { byteX, byteXY, byteY };
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.deleteBPR320, data)));
            }
        }

        private void Bad_Pix_Repl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Turns the cursor off whenever the form closes.
            s.PortWrite(cmdUtil.cursorOff);
        }

        /// <summary>
        /// The parameters shadow the fields of the same names. The 100 ms pause adds to the two 250
        /// ms waits inside SetCurPos.
        /// </summary>
        private void CursorMove(int Sy, int Sx)
        {
            SetCurPos(Sy, Sx);
            System.Threading.Thread.Sleep(100);
        }



        /// <summary>
        /// Курсор БПЯ - медленный шаг вверх
        /// </summary>
        private void Slow_Up_Click(object sender, EventArgs e)
        {
            Sy--;
            CursorMove(Sy, Sx);
        }
        /// <summary>
        /// Курсор БПЯ - медленный шаг вниз
        /// </summary>
        private void SlowDown_Click(object sender, EventArgs e)
        {
            // Down raises the row index.
            Sy++;
            CursorMove(Sy, Sx);
        }
        /// <summary>
        /// Курсор БПЯ - быстрый шаг вниз
        /// </summary>
        private void FastDown_Click(object sender, EventArgs e)
        {
            Sy += 15;
            CursorMove(Sy, Sx);
        }
        /// <summary>
        /// Курсор БПЯ - быстрый шаг вправо
        /// </summary>
        private void RightFast_Click(object sender, EventArgs e)
        {
            Sx += 15;
            CursorMove(Sy, Sx);
        }
        /// <summary>
        /// Курсор БПЯ - медленный шаг вправо
        /// </summary>
        private void RightSlow_Click(object sender, EventArgs e)
        {
            Sx++;
            CursorMove(Sy, Sx);
        }
        /// <summary>
        /// Курсор БПЯ - медленный шаг влево
        /// </summary>
        private void LeftSlow_Click(object sender, EventArgs e)
        {
            Sx--;
            CursorMove(Sy, Sx);
        }
        /// <summary>
        /// Курсор БПЯ - быстрый шаг влево
        /// </summary>
        private void LeftFast_Click(object sender, EventArgs e)
        {
            // A fast step is 15 columns, matching the vertical fast step of 15 rows.
            Sx -= 15;
            CursorMove(Sy, Sx);
        }
        /// <summary>
        /// Кнопка сохранения БПЯ
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {            
            s.PortWrite(cmdUtil.maintenance);
            // The save command follows the maintenance command with no pause. The warning text and
            // caption are then read from the ini keys.
            s.PortWrite(cmdUtil.saveBPR);
                string ac = parser.GetSetting("MessageWord15", "text");
                string cap = parser.GetSetting("MessageWord14", "text");
            System.Windows.Forms.MessageBox.Show(ac, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Курсор БПЯ - смена цвета
        /// </summary>
        private void SignCross_CheckedChanged(object sender, EventArgs e)
        {
            // The checked state picks one of two colour commands, and maintenance is sent before
            // either.
            if (SignCross.Checked)
            {
                s.PortWrite(cmdUtil.maintenance);
                s.PortWrite(cmdUtil.setCursorColorBPR1);
            }
            else
            {
                s.PortWrite(cmdUtil.maintenance);
                s.PortWrite(cmdUtil.setCursorColorBPR2);
            }
        }
    }
}
