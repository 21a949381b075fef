/*
 * Shows and changes a camera's NUC mode and NUC time interval over a serial link, with a separate
 * command path for each value of evdebexGui.module. On load it copies nucON from the main window,
 * sets the radio buttons to match, and reads the interval from the device if NUC is on. The
 * radio-button handlers send on/off commands and use skipCheckedChanged so that setting a button
 * from code sends nothing. SET sends the last interval typed while NUC was on. Closing sends the
 * operational command, writes nucON back to the main window and restarts its timer1.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ThermalGUI
{
    public class NUC_Settings : Form
    {
        public ThermalGUI evdebexGui;
        private IniParser parser;
        private SerialCom s;

        /// <summary>
        /// NUC state as a character: '1' means on, and '0' or '\0' means off. It is read from and
        /// written back to the main window.
        /// </summary>
        public char nucON;
        /// <summary>
        /// Set by get_Num just before it checks a radio button from code, and cleared by the next
        /// non-41 CheckedChanged handler, so that handler sends no device command.
        /// </summary>
        private bool skipCheckedChanged = false;
        /// <summary>
        /// Last interval text typed while NUC_ON was checked. SET_Click parses it; it stays null
        /// until the user types.
        /// </summary>
        private String intervalText;
        /// <summary>
        /// Interval byte from the most recent successful get_Time read.
        /// </summary>
        public int NUC;

        private System.Windows.Forms.Button GET;
        private System.Windows.Forms.Button SET;
        private System.Windows.Forms.TextBox Time_interval;
        private System.Windows.Forms.GroupBox NUC_Time;
        private System.Windows.Forms.RadioButton NUC_ON;
        private System.Windows.Forms.RadioButton NUC_OFF;
        private System.Windows.Forms.GroupBox NUC_On_Off;
        private System.ComponentModel.IContainer components = null;

        public NUC_Settings(ThermalGUI _evdebexGui, SerialCom s, IniParser parser)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
            this.parser = parser;
        }
        void InitFunc()
        {
            // If the icon file cannot be loaded, the exception is swallowed and the designer icon
            // stays in place.
            try
            {
                this.Icon = new System.Drawing.Icon("Resources\\" + evdebexGui.icon);
            }
            catch
            {

            }

            this.Text = parser.GetSetting("NUC", "text");
            this.NUC_On_Off.Text = parser.GetSetting("NUCmode", "text");
            this.NUC_OFF.Text = parser.GetSetting("NUCoff", "text");
            this.NUC_ON.Text = parser.GetSetting("NUCon", "text");
            this.NUC_Time.Text = parser.GetSetting("NUCtime", "text");
            this.SET.Text = parser.GetSetting("Set", "text");
            this.GET.Text = parser.GetSetting("Get", "text");
        }

        public void NUC_Settings_Load(object sender, EventArgs e)
        {
            InitFunc();

            // This must run before get_Num, which uses nucON to choose a radio button for every
            // module except 41.
            nucON = evdebexGui.nucON;
            get_Num();

            // When neither button is checked (for example, module 41 replied with a type other
            // than 1 or 2), get_Time runs but returns at once.
            if (NUC_OFF.Checked == true) { return; } else { get_Time(); }            
        }

        public void GET_Click(object sender, EventArgs e)
        {
            try
            {
                get_Num();

                if (NUC_OFF.Checked == true) { return; } else { get_Time(); }
            } catch { evdebexGui.message(); }
        }

        /// <summary>
        /// Sets the radio buttons from the NUC state. Module 41 asks the device; every other module
        /// uses the cached nucON, and any other character leaves both buttons as they are.
        /// </summary>
        public void get_Num()
        {
            if (evdebexGui.module == 41) {
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.GetNUCType));
                s.WaitForBytes(); 
                byte[] data = s.DataBytes; 
                if (data.Length != 0)
                {
                    // The type is the reply's second-to-last byte; in a 6-byte reply that is
                    // data[4]. 2 selects ON, 1 selects OFF, and any other value changes nothing.
                    byte nucType = data[data.Length - 2];
                    if (nucType == 2) { NUC_ON.Checked = true; } 
                    else if (nucType == 1) { NUC_OFF.Checked = true; } 
                }
            }
            else
            {
                switch (nucON)
                {
                    case '0':
                        // The flag becomes true only when Checked will actually change. Setting an
                        // already checked button raises no event, so the flag would otherwise stay
                        // set.
                        skipCheckedChanged = !NUC_OFF.Checked;
                        NUC_OFF.Checked = true; break;
                    case '\0':
                        skipCheckedChanged = !NUC_OFF.Checked;
                        NUC_OFF.Checked = true; break;
                    case '1':
                        skipCheckedChanged = !NUC_ON.Checked;
                        NUC_ON.Checked = true; break;                    
                }
            }                                                          
        }

        /// <summary>
        /// Does nothing unless NUC_ON is checked. It sends the interval request for the current
        /// module, then waits and takes the reply's second-to-last byte. The value shows in
        /// decimal, 0–255.
        /// </summary>
        public void get_Time()
        {
            if (NUC_ON.Checked == true)
            {
                if (evdebexGui.module == 33)
                {                    
                    s.PortWrite(cmdUtil.CheckSumD(cmdERC2.getNucTimeIntervalERC));
                }
                else if (evdebexGui.module == 38 || evdebexGui.module == 39 || evdebexGui.module == 40)
                {
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getNUCTime));
                }
                else if (evdebexGui.module == 41)
                {
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.NUC_time, 0x00)));
                }
                else
                {
                    s.PortWrite(cmdUtil.operational);
                    Thread.Sleep(250);
                    s.PortWrite(cmdUtil.maintenance);
                    Thread.Sleep(250);
                    s.Discard();
                    s.PortWrite(cmdUtil.getNucTimeInterval);
                }

                s.WaitForBytes();
                byte[] data = s.DataBytes;
                // An empty reply leaves NUC and the text box unchanged.
                if (data.Length != 0)
                {
                    NUC = data[data.Length - 2];
                    this.Time_interval.Text = data[data.Length - 2].ToString();
                }
            }
        }

        private void NUC_ON_CheckedChanged(object sender, EventArgs e)
        {                  
            if (NUC_ON.Checked == true)
            {
                // Module 41 does not check skipCheckedChanged, so the command is sent even when
                // get_Num checked the button.
                if (evdebexGui.module == 41)
                {
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.SetAutoNUCOn));
                    s.WaitForBytes(50);
                    get_Time();
                    nucON = '1';
                }
                else
                {
                    // The flag is cleared on both paths, so it suppresses only one event.
                    if (skipCheckedChanged == true) { skipCheckedChanged = false; return; } else { skipCheckedChanged = false; }
                    if (evdebexGui.module == 33) { s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setAutoNUCOn)); s.WaitForBytes(50); }
                    else { s.PortWrite(cmdUtil.maintenance); System.Threading.Thread.Sleep(250); s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setAutoNUCOn)); }
                    get_Time();
                    nucON = '1';
                }
            }
        }

        private void NUC_OFF_CheckedChanged(object sender, EventArgs e)
        {                                                       
            if (NUC_OFF.Checked == true)
            {
                if (evdebexGui.module == 41)
                {
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.SetAutoNUCOff));
                    s.WaitForBytes(50);
                    get_Time();
                    Time_interval.Clear();
                    nucON = '0';
                }
                else
                {
                    if (skipCheckedChanged == true) { skipCheckedChanged = false; return; } else { skipCheckedChanged = false; }
                    if (evdebexGui.module == 33) { s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setAutoNUCOff)); }
                    else { s.PortWrite(cmdUtil.maintenance); System.Threading.Thread.Sleep(250); s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setAutoNUCOff)); }
                    Time_interval.Clear();
                    nucON = '0';
                }
            }
        }

        private void Time_interval_TextChanged(object sender, EventArgs e)
        {
            // Text is captured only while NUC is on.
            if (NUC_ON.Checked == true) { intervalText = Time_interval.Text; } 
        }
            
        private void SET_Click(object sender, EventArgs e)
        {                                                                
            byte interval;
            // byte.TryParse accepts only 0–255. Input such as "256", "" or a null intervalText
            // shows the warning, and nothing is sent.
            if (!byte.TryParse(intervalText, out interval))
            {
                MessageBox.Show(parser.GetSetting("NUCtimeWrong", "text"), parser.GetSetting("MessageWord3", "text"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (evdebexGui.module == 33 || evdebexGui.module == 38 || evdebexGui.module == 39 || evdebexGui.module == 40)
            {
                // Modules 33 and 38–40 share one set command. Module 41 uses NUC_time with the
                // interval, the same command get_Time sends with 0x00. Other modules use CheckSum
                // instead of CheckSumD, after maintenance.
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setNUCTime, interval)));
            }
            else if(evdebexGui.module == 41)
            {
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.NUC_time, interval)));
            }
            else
            {                
                s.PortWrite(cmdUtil.maintenance);
                Thread.Sleep(250);
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.setNucTimeInterval, interval)));
            }
        }

        private void NUC_Settings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns the device to operational before the main window's state is updated and
            // timer1 is restarted.
            s.PortWrite(cmdUtil.operational);
            evdebexGui.nucON = nucON;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NUC_Settings));
            this.GET = new System.Windows.Forms.Button();
            this.SET = new System.Windows.Forms.Button();
            this.Time_interval = new System.Windows.Forms.TextBox();
            this.NUC_Time = new System.Windows.Forms.GroupBox();
            this.NUC_ON = new System.Windows.Forms.RadioButton();
            this.NUC_OFF = new System.Windows.Forms.RadioButton();
            this.NUC_On_Off = new System.Windows.Forms.GroupBox();
            this.NUC_Time.SuspendLayout();
            this.NUC_On_Off.SuspendLayout();
            this.SuspendLayout();
            // 
            // GET
            // 
            this.GET.BackColor = System.Drawing.Color.White;
            this.GET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.GET.Location = new System.Drawing.Point(276, 73);
            this.GET.Name = "GET";
            this.GET.Size = new System.Drawing.Size(75, 23);
            this.GET.TabIndex = 3;
            this.GET.Text = "Получить";
            this.GET.UseVisualStyleBackColor = false;
            this.GET.Click += new System.EventHandler(this.GET_Click);
            // 
            // SET
            // 
            this.SET.BackColor = System.Drawing.Color.White;
            this.SET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SET.Location = new System.Drawing.Point(193, 73);
            this.SET.Name = "SET";
            this.SET.Size = new System.Drawing.Size(75, 23);
            this.SET.TabIndex = 4;
            this.SET.Text = "Задать";
            this.SET.UseVisualStyleBackColor = false;
            this.SET.Click += new System.EventHandler(this.SET_Click);
            // 
            // Time_interval
            // 
            this.Time_interval.Location = new System.Drawing.Point(57, 19);
            this.Time_interval.Name = "Time_interval";
            this.Time_interval.Size = new System.Drawing.Size(75, 20);
            this.Time_interval.TabIndex = 5;
            this.Time_interval.TextChanged += new System.EventHandler(this.Time_interval_TextChanged);
            // 
            // NUC_Time
            // 
            this.NUC_Time.BackColor = System.Drawing.SystemColors.Control;
            this.NUC_Time.Controls.Add(this.Time_interval);
            this.NUC_Time.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.NUC_Time.ForeColor = System.Drawing.Color.Black;
            this.NUC_Time.Location = new System.Drawing.Point(176, 23);
            this.NUC_Time.Name = "NUC_Time";
            this.NUC_Time.Size = new System.Drawing.Size(195, 83);
            this.NUC_Time.TabIndex = 6;
            this.NUC_Time.TabStop = false;
            this.NUC_Time.Text = "Интервал компенсации";
            // 
            // NUC_ON
            // 
            this.NUC_ON.AutoSize = true;
            this.NUC_ON.BackColor = System.Drawing.SystemColors.Control;
            this.NUC_ON.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.NUC_ON.Location = new System.Drawing.Point(41, 19);
            this.NUC_ON.Name = "NUC_ON";
            this.NUC_ON.Size = new System.Drawing.Size(74, 17);
            this.NUC_ON.TabIndex = 1;
            this.NUC_ON.Text = "Включить";
            this.NUC_ON.UseVisualStyleBackColor = false;
            this.NUC_ON.CheckedChanged += new System.EventHandler(this.NUC_ON_CheckedChanged);
            // 
            // NUC_OFF
            // 
            this.NUC_OFF.AutoSize = true;
            this.NUC_OFF.BackColor = System.Drawing.SystemColors.Control;
            this.NUC_OFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.NUC_OFF.Location = new System.Drawing.Point(41, 53);
            this.NUC_OFF.Name = "NUC_OFF";
            this.NUC_OFF.Size = new System.Drawing.Size(80, 17);
            this.NUC_OFF.TabIndex = 0;
            this.NUC_OFF.Text = "Отключить";
            this.NUC_OFF.UseVisualStyleBackColor = false;
            this.NUC_OFF.CheckedChanged += new System.EventHandler(this.NUC_OFF_CheckedChanged);
            // 
            // NUC_On_Off
            // 
            this.NUC_On_Off.BackColor = System.Drawing.SystemColors.Control;
            this.NUC_On_Off.Controls.Add(this.NUC_OFF);
            this.NUC_On_Off.Controls.Add(this.NUC_ON);
            this.NUC_On_Off.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.NUC_On_Off.ForeColor = System.Drawing.Color.Black;
            this.NUC_On_Off.Location = new System.Drawing.Point(26, 23);
            this.NUC_On_Off.Name = "NUC_On_Off";
            this.NUC_On_Off.Size = new System.Drawing.Size(134, 83);
            this.NUC_On_Off.TabIndex = 2;
            this.NUC_On_Off.TabStop = false;
            this.NUC_On_Off.Text = "NUC режим";
            // 
            // NUC_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(393, 123);
            this.Controls.Add(this.SET);
            this.Controls.Add(this.GET);
            this.Controls.Add(this.NUC_On_Off);
            this.Controls.Add(this.NUC_Time);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NUC_Settings";
            this.Text = "Компенсация неоднородности (NUC)";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NUC_Settings_FormClosed);
            this.Load += new System.EventHandler(this.NUC_Settings_Load);
            this.NUC_Time.ResumeLayout(false);
            this.NUC_Time.PerformLayout();
            this.NUC_On_Off.ResumeLayout(false);
            this.NUC_On_Off.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
