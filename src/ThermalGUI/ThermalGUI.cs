/*
 * Holds the main window's state and start-up logic: the serial wrapper s, the INI parser that
 * supplies every visible text, and the device fields that the other handlers read and write. On
 * load the form applies INI texts and images, and then Com finds the device. CheckDeviceType maps
 * the device's type byte to module and shows or hides menu items, control groups and palette
 * buttons for that module. Closing the form stops the poll and sends a close command before
 * releasing the port.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace ThermalGUI
{
    public partial class ThermalGUI : System.Windows.Forms.Form
    {
        /// <summary>
        /// A single SerialCom shared with every dialog this form opens; 57600 baud is set in the
        /// constructor.
        /// </summary>
        private SerialCom s;
        private Reticle reticle;
        private NUC_Settings nucSettings;
        private SystemInfo sysInfo;
        private SnapDown snapDown;
        private XCoreImage xCoreSnap;
        /// <summary>
        /// Reused by each password-gated menu item; every click creates a new Password form and
        /// overwrites this reference.
        /// </summary>
        private Password pass;
        public Record record;
        public string[] ports;
        /// <summary>
        /// Last reply copied from s.DataBytes. Communication, GetReticle, StatusTimering and the
        /// NUC launcher all overwrite it, so its contents are valid only right after the call that
        /// read it.
        /// </summary>
        public byte[] comb;
        public int bb;
        public decimal RealX;
        public decimal RealY;
        public char numberr;
        /// <summary>
        /// Starts as '\0'. Communication and StatusTimering only ever set it to '1', when status
        /// bit 2 is seen set.
        /// </summary>
        public char retOn;
        public char nucOn;
        /// <summary>
        /// When non-null, Com opens only this port instead of scanning all ports.
        /// </summary>
        public string nameCom;
        /// <summary>
        /// Status bit 3 as '0' or '1', set by Communication. The save handler switches NUC mode
        /// around the save for modules 3 and 4 when it is '0'.
        /// </summary>
        public char nucON;
        string mes4;
        public string icon;
        /// <summary>
        /// Device type from CheckDeviceType: the type byte with bit 7 cleared. It stays at its
        /// previous value when the reply carries a value without a case.
        /// </summary>
        public byte module;

        private HelpProvider helpProvider1;
        private GroupBox Polarity;
        private RadioButton BlackHot;
        private RadioButton WhiteHot;
        private Button NUC;
        private Panel panel1;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem reticlesToolStripMenuItem;
        private ToolStripMenuItem nUCSettingsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Public. It drives StatusTimering every 2000 ms, per the designer settings.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        public ToolStripStatusLabel stsStatus1;
        private ToolStripMenuItem imageDownloadToolStripMenuItem;
        private GroupBox ZOOM;
        private RadioButton ZoomX4;
        private RadioButton ZoomX2;
        private RadioButton ZoomX1;
        private GroupBox groupBox6;
        private GroupBox groupBox7;
        private ToolStripStatusLabel ZoomStatus;
        private ToolStripStatusLabel ZoomStaus;
        private ToolStripMenuItem saveCurrentSettingsToolStripMenuItem;
        private PictureBox pictureBox6;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        public RadioButton Cross;
        public RadioButton Reticle_4;
        public RadioButton Reticle_3;
        public RadioButton Reticle_2;
        public RadioButton Reticle_1;
        private ToolStripMenuItem systemInformationToolStripMenuItem;
        private ToolStripMenuItem bPRToolStripMenuItem;
        private PictureBox pictureBox10;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        public ToolStripStatusLabel stsStaT;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem connectionToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        public ToolStripStatusLabel SaveStat;
        private PictureBox pictureBox5;
        private PictureBox pictureBox1;
        private ToolStripMenuItem programmingToolStripMenuItem;
        private ToolStripMenuItem RecTimetoolStrip;
        private PictureBox pictureBox12;
        private ToolStripMenuItem imageAlignmentStripMenu;
        private ToolStripStatusLabel BridgeToolStrip;
        private ToolStripStatusLabel DeviceTypeToolStrip;

        /// <summary>
        /// program, bpr, align and settings are each raised just before the Password form opens
        /// from the matching menu item.
        /// </summary>
        public bool program = false;
        public bool bpr = false;
        public bool align = false;
        public bool settings = false;
        /// <summary>
        /// Set per module by CheckDeviceType; true by default and false for module 34.
        /// </summary>
        public bool isReticle = true;
        /// <summary>
        /// True only during the save-settings sequence; while set, GetReticle sends SavingOff
        /// instead of checking a button.
        /// </summary>
        private bool saving = false;
        /// <summary>
        /// Every INI lookup in the form goes through this parser, always with "text" as the second
        /// argument.
        /// </summary>
        private IniParser parser = new IniParser("Resources\\start.ini");
        /// <summary>
        /// stsStaT gets its INI text here, before Load runs. The 57600 baud matches the
        /// "57600,8,N,1" text shown once a device answers.
        /// </summary>
        public ThermalGUI()
        {
            InitializeComponent();
            stsStaT.Text = parser.GetSetting("stsStaT", "text");
            s = new SerialCom();
            s.Baudrate = 57600;
        }

        /// <summary>
        /// Applies the INI texts, and loads the icon, banner and background from the Resources
        /// folder by the file names read from the INI. The whole body is one try block, so the
        /// first failing lookup or file load skips all later assignments, and those controls keep
        /// their designer text.
        /// </summary>
        private void InitFunc()
        {
            try
            {
                icon = parser.GetSetting("Ikcon", "text");
                Icon = new Icon("Resources\\" + icon);
                pictureBox12.Image = Image.FromFile("Resources\\" + parser.GetSetting("Pic", "text"));
                this.BackgroundImage = Image.FromFile("Resources\\" + parser.GetSetting("Background", "text"));
                // Only the exact lowercase value "false" hides these items; any other value shows
                // them.
                if ("false".Equals(parser.GetSetting("System", "text"))) toolStripMenuItem8.Visible = false;
                else toolStripMenuItem8.Visible = true;
                if ("false".Equals(parser.GetSetting("programm", "text"))) programmingToolStripMenuItem.Visible = false;
                else programmingToolStripMenuItem.Visible = true;
                this.Text = parser.GetSetting("Form Name", "text");
                toolStripMenuItem9.Text = parser.GetSetting("About", "text");
                toolStripMenuItem6.Text = parser.GetSetting("Save", "text");
                toolStripMenuItem4.Text = parser.GetSetting("Snapshot", "text");
                toolStripMenuItem3.Text = parser.GetSetting("NUC", "text");
                toolStripMenuItem2.Text = parser.GetSetting("Reticle", "text");
                toolStripMenuItem1.Text = parser.GetSetting("Settings", "text");
                programmingToolStripMenuItem.Text = parser.GetSetting("programming", "text");
                imageAlignmentStripMenu.Text = parser.GetSetting("ImageAlign", "text");
                toolStripMenuItem8.Text = parser.GetSetting("SystemSettings", "text");
                connectionToolStripMenuItem.Text = parser.GetSetting("Connection", "text");
                RecTimetoolStrip.Text = parser.GetSetting("DaT", "text");
                toolStripStatusLabel4.Text = parser.GetSetting("Zoom", "text");
                groupBox6.Text = parser.GetSetting("NUCgb", "text");
                ZoomX1.Text = parser.GetSetting("Zoomx1", "text");
                ZoomX2.Text = parser.GetSetting("Zoomx2", "text");
                ZoomX4.Text = parser.GetSetting("Zoomx4", "text");
                ZOOM.Text = parser.GetSetting("Zoom", "text");
                Reticle_1.Text = parser.GetSetting("Reticle1", "text");
                Reticle_2.Text = parser.GetSetting("Reticle2", "text");
                Reticle_3.Text = parser.GetSetting("Reticle3", "text");
                Reticle_4.Text = parser.GetSetting("Reticle4", "text");
                Cross.Text = parser.GetSetting("Reticle5", "text");
                groupBox7.Text = parser.GetSetting("ReticleGB", "text");
                WhiteHot.Text = parser.GetSetting("White hot", "text");
                BlackHot.Text = parser.GetSetting("Black hot", "text");
                Polarity.Text = parser.GetSetting("Polarity", "text");
                ZoomStaus.Text = parser.GetSetting("ZoomSt", "text");
            }
            catch { }
        }
        /// <summary>
        /// Order matters. InitFunc sets the texts, the reticle group is hidden and the save item
        /// shown as defaults, and only then does Com run, whose CheckDeviceType shows or hides them
        /// per module.
        /// </summary>
        private void ThermalGUI_Load(object sender, EventArgs e)
        {
            stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon;
            InitFunc();
            groupBox7.Visible = false;
            toolStripMenuItem6.Visible = true;
            Com();
        }

        /// <summary>
        /// Returns true when a type reply longer than four bytes arrives, or when the port was
        /// closed and is reopened without a query. Returns false when the reply is shorter. The
        /// type is the byte before last with bit 7 cleared; for example, 0xA8 &amp; 0x7F = 0x28 =
        /// 40. A value without a case leaves module unchanged but still returns true.
        /// </summary>
        private bool CheckDeviceType()
        {
            bool Stop = false;
            if (s.IsPortOpened())
            {
                byte[] cmd = cmdUtil.CheckSumD(cmdUtil.checkDeviceType);
                s.PortWrite(cmd);
                s.WaitForBytes(50);
                byte[] check = s.DataBytes;
                SaveStat.Text = BitConverter.ToString(s.DataBytes);
                if (check !=null && check.Length > 4)
                {
                    // UI changes go through Invoke because this method runs both from Load on the
                    // UI thread and from StatusTimering's task.
                    switch (check[check.Length - 2] & 0x7F)
                    {
                        case 0:
                            module = 0;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                groupBox7.Visible = true;
                                toolStripMenuItem2.Visible = true;
                                toolStripMenuItem6.Visible = false;
                                isReticle = true;
                            }));
                            break;
                        case 1:
                            module = 1;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                groupBox7.Visible = true;  toolStripMenuItem2.Visible = true;
                            }));
                            break;
                        case 2:
                            module = 2;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem4.Visible = false;
                                RecTimetoolStrip.Visible = true;
                                toolStripMenuItem2.Visible = true;
                                groupBox7.Visible = true;
                                isReticle = true;
                            }));
                            break;
                        case 3:
                            module = 3;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem4.Visible = false;
                                RecTimetoolStrip.Visible = true;
                                toolStripMenuItem2.Visible = true;
                                groupBox7.Visible = true;
                                isReticle = true;
                            }));
                            break;
                        case 4:
                            module = 4;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem4.Visible = false;
                                toolStripMenuItem2.Visible = true;
                                groupBox7.Visible = true;
                                isReticle = true;
                            }));
                            break;
                        case 5:
                            module = 5;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                groupBox7.Visible = true;  toolStripMenuItem2.Visible = true;
                                isReticle = true;
                            }));
                            break;
                        case 6:
                            module = 6;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem2.Visible = true;ZoomX4.Visible = false;
                            }));
                            break;
                        case 7:
                            module = 7;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                groupBox7.Visible = false; toolStripMenuItem2.Visible = false;
                            }));
                            break;
                        case 8:
                            module = 8;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem2.Visible = false;
                                imageAlignmentStripMenu.Visible = false;
                                programmingToolStripMenuItem.Visible = false;
                            }));
                            break;
                        case 9:
                            module = 9;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem2.Visible = true;
                                toolStripMenuItem4.Visible = false;
                                imageAlignmentStripMenu.Visible = true;
                                groupBox7.Visible = true;
                                isReticle = true;
                            }));
                            break;
                        case 25:
                            module = 25;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem2.Visible = true;
                                toolStripMenuItem4.Visible = true;
                                groupBox7.Visible = true;
                                isReticle = true;
                            }));
                            break;
                        case 10:
                            module = 10;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem2.Visible = false;
                                imageAlignmentStripMenu.Visible = false;
                                toolStripMenuItem6.Visible = false;
                            }));
                            break;
                        case 33:
                            module = 33;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem4.Visible = false;
                                toolStripMenuItem2.Visible = true;
                                toolStripMenuItem6.Visible = false;
                                isReticle = true;
                                groupBox7.Visible = true;
                            }));
                            break;
                        case 34:
                            module = 34;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem4.Visible = false;
                                toolStripMenuItem2.Visible = false;
                                toolStripMenuItem6.Visible = false;
                                isReticle = false;
                                groupBox7.Visible = false;
                            }));
                            break;
                        case 38:
                            module = 38;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                programmingToolStripMenuItem.Visible = false;
                                toolStripMenuItem6.Visible = false;
                            }));
                            break;
                        // Palette enabling differs by module: 39 enables Isoterm and Red hot, 40
                        // enables only Isoterm, and 41 enables all four extra palettes.
                        case 39:
                            module = 39;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                toolStripMenuItem2.Visible = false;
                                IsotermRadioButton.Enabled = true;
                                RedHotRadioButton.Enabled = true;
                                programmingToolStripMenuItem.Visible = false;
                                toolStripMenuItem6.Visible = false;
                                groupBox7.Visible = false;
                            }));
                            break;
                        case 40:
                            module = 40;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                groupBox7.Visible = true;
                                IsotermRadioButton.Enabled = true;
                                programmingToolStripMenuItem.Visible = true;
                                toolStripMenuItem6.Visible = false;
                                toolStripMenuItem2.Visible = true;
                            }));
                            break;
                        case 41:
                            module = 41;
                            this.Invoke(new MethodInvoker(() =>
                            {
                                groupBox7.Visible = true;
                                toolStripMenuItem6.Visible = false;
                                toolStripMenuItem2.Visible = true;
                                RedHotRadioButton.Enabled = true;
                                IsotermRadioButton.Enabled = true;
                                RainbowRadioButton.Enabled = true;
                                IronbowRadioButton.Enabled = true;
                            }));
                            break;
                        // Modules 35 to 37 only record the module value; visibility stays as it
                        // was before.
                        case 35:
                            module = 35;
                            break;
                        case 36:
                            module = 36;
                            break;
                        case 37:
                            module = 37;
                            break;
                    }
                    DeviceTypeToolStrip.Text = "Device type: " + module.ToString();
                    Stop = true;
                }
                else
                {
                    Stop = false;
                }
            }
            else
            {
                // A closed port is reopened on s.Port and counted as success without sending
                // anything; the next call sends the type query.
                s.PortOpen(s.Port);
                Stop = true;
            }
            return Stop;
        }

        /// <summary>
        /// Acts only with an open port. It stops timer1 first so no poll writes after the close
        /// command, then sends closeComCmd and closes the port. Errors are ignored, so the form
        /// always closes.
        /// </summary>
        private void ThermalGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (s.IsPortOpened())
                {
                    timer1.Stop(); timer1.Enabled = false;
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.closeComCmd));
                    s.PortClose();
                }               
            }
            catch { }
        }

        /// <summary>
        /// Sends getFirmwareVersion, waits 250 ms on the calling thread, and returns whatever
        /// PortReadExt yields.
        /// </summary>
        public string GetFirmVer()
        {
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getFirmwareVersion));
            System.Threading.Thread.Sleep(250);
            return s.PortReadExt();
        }
    }
}
