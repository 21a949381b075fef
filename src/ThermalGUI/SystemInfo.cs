/*
 * Shows a device-settings dialog: on load it replaces its designer texts with strings from the
 * IniParser, then fills the fields. The fields are the firmware version and module from the main
 * ThermalGUI window, and the device ID and supply voltage, which it asks the device for over the
 * shared SerialCom. Each query is written through cmdUtil.CheckSumD and PortWrite, then
 * WaitForBytes blocks until DataBytes holds the reply. The buttons send a module name or a
 * factory-settings command the same way and read no reply. Closing the dialog restarts the main
 * window's timer1.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class SystemInfo : Form
    {
        private ThermalGUI evdebexGui;
        private IniParser parser;
        private SerialCom s;

        private System.Windows.Forms.Label FirmwareVersionLabel;
        private System.Windows.Forms.Label DeviceIdLabel;
        private System.Windows.Forms.Label VoltageLabel;
        private System.Windows.Forms.Label DeviceTypeLabel;
        private System.Windows.Forms.Label ModuleNameLabel;
        private System.Windows.Forms.TextBox FirmwareVersion;
        private System.Windows.Forms.TextBox DeviceId;
        private System.Windows.Forms.TextBox Voltage;
        private System.Windows.Forms.TextBox DeviceType;
        private System.Windows.Forms.TextBox ModuleName;
        private System.Windows.Forms.Button SetName;
        private System.Windows.Forms.Button SaveDefaults;
        private System.Windows.Forms.Button ResetDefaults;
        private System.Windows.Forms.Button EraseDefaults;
        private System.ComponentModel.IContainer components = null;

        public SystemInfo(ThermalGUI _evdebexGui, SerialCom s, IniParser parser)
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
                // A missing or unreadable icon file is ignored, so the form keeps its default
                // icon.
                this.Icon = new System.Drawing.Icon("Resources\\" + evdebexGui.icon);
            }
            catch
            {

            }

            // Runs from Load, after InitializeComponent, so these INI texts overwrite the
            // designer's default captions.
            this.Text = parser.GetSetting("SystemSettings", "text");
            this.FirmwareVersionLabel.Text = parser.GetSetting("FirmwareVersion", "text");
            this.DeviceIdLabel.Text = parser.GetSetting("DeviceId", "text");
            this.VoltageLabel.Text = parser.GetSetting("Voltage", "text");
            this.DeviceTypeLabel.Text = parser.GetSetting("DeviceType", "text");
            this.ModuleNameLabel.Text = parser.GetSetting("ModuleName", "text");
            this.SetName.Text = parser.GetSetting("SetName", "text");
            this.SaveDefaults.Text = parser.GetSetting("SaveDefaults", "text");
            this.ResetDefaults.Text = parser.GetSetting("ResetDefaults", "text");
            this.EraseDefaults.Text = parser.GetSetting("EraseDefaults", "text");
        }

        private void SystemInfo_Load(object sender, EventArgs e)
        {
            InitFunc();
            // The device type is taken from the main window's module value rather than queried
            // from the device.
            DeviceType.Text = Convert.ToString(evdebexGui.module);

            // Any exception in this block calls evdebexGui.message(), and every field after the
            // failing step stays empty.
            try
            {
                FirmwareVersion.Text = evdebexGui.GetFirmVer();

                // Each query is a write, a wait and a read of DataBytes in this order, and the
                // voltage query only starts after the ID reply has been taken.
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getDeviceId));
                s.WaitForBytes();
                byte[] data = s.DataBytes;
                // A reply of 7 bytes or fewer, or none at all, leaves the Device ID field empty.
                if (data != null && data.Length > 7)
                {
                    // Bytes 3 to 6 form a big-endian ID; for example 0x12 0x34 0x56 0x78 gives
                    // 0x12345678, shown as "12345678". Because of the uint cast, a leading 0x80
                    // shows as "80000000" rather than a negative number.
                    uint id = (uint)(data[3] << 24 | data[4] << 16 | data[5] << 8 | data[6]);
                    DeviceId.Text = id.ToString("X8");
                }

                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getVoltage));
                s.WaitForBytes();
                data = s.DataBytes;
                if (data != null && data.Length > 5)
                {
                    // Bytes 3 and 4 form a big-endian millivolt count; for example 0x0C 0xE4 is
                    // 3300, shown as "3.30 V". InvariantCulture keeps the decimal point a dot.
                    int millivolts = data[3] << 8 | data[4];
                    Voltage.Text = (millivolts / 1000.0).ToString("0.00", CultureInfo.InvariantCulture) + " V";
                }
            }
            catch { evdebexGui.message(); }
        }

        private void SetName_Click(object sender, EventArgs e)
        {
            // The name field's size is the length byte at index 1 of the command header, minus the
            // header length, minus 1. The rest of the frame is left for CheckSumD.
            byte[] name = new byte[cmdUtil.setModuleName[1] - cmdUtil.setModuleName.Length - 1];
            byte[] text = Encoding.ASCII.GetBytes(ModuleName.Text);
            // Longer text is cut to the field's size, and shorter text leaves the zeroed tail as
            // padding. Encoding.ASCII turns characters outside ASCII into '?'.
            Buffer.BlockCopy(text, 0, name, 0, Math.Min(text.Length, name.Length));
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setModuleName, name)));
        }

        /// <summary>
        /// This button and the two after it each send a fixed command and do not wait for a reply
        /// or confirm the result.
        /// </summary>
        private void SaveDefaults_Click(object sender, EventArgs e)
        {
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.SaveFactoryDefaults));
        }

        private void ResetDefaults_Click(object sender, EventArgs e)
        {
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.ResetToFactorySettings));
        }

        private void EraseDefaults_Click(object sender, EventArgs e)
        {
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.EraseFactorySettings));
        }

        private void SystemInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both Enabled and Start are set, so the main window's polling resumes however it was
            // stopped.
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
            this.FirmwareVersionLabel = new System.Windows.Forms.Label();
            this.DeviceIdLabel = new System.Windows.Forms.Label();
            this.VoltageLabel = new System.Windows.Forms.Label();
            this.DeviceTypeLabel = new System.Windows.Forms.Label();
            this.ModuleNameLabel = new System.Windows.Forms.Label();
            this.FirmwareVersion = new System.Windows.Forms.TextBox();
            this.DeviceId = new System.Windows.Forms.TextBox();
            this.Voltage = new System.Windows.Forms.TextBox();
            this.DeviceType = new System.Windows.Forms.TextBox();
            this.ModuleName = new System.Windows.Forms.TextBox();
            this.SetName = new System.Windows.Forms.Button();
            this.SaveDefaults = new System.Windows.Forms.Button();
            this.ResetDefaults = new System.Windows.Forms.Button();
            this.EraseDefaults = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FirmwareVersionLabel
            // 
            this.FirmwareVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FirmwareVersionLabel.Location = new System.Drawing.Point(12, 17);
            this.FirmwareVersionLabel.Name = "FirmwareVersionLabel";
            this.FirmwareVersionLabel.Size = new System.Drawing.Size(110, 13);
            this.FirmwareVersionLabel.TabIndex = 0;
            this.FirmwareVersionLabel.Text = "Firmware version";
            // 
            // FirmwareVersion
            // 
            this.FirmwareVersion.Location = new System.Drawing.Point(128, 14);
            this.FirmwareVersion.Name = "FirmwareVersion";
            this.FirmwareVersion.ReadOnly = true;
            this.FirmwareVersion.Size = new System.Drawing.Size(200, 20);
            this.FirmwareVersion.TabIndex = 1;
            // 
            // DeviceIdLabel
            // 
            this.DeviceIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DeviceIdLabel.Location = new System.Drawing.Point(12, 43);
            this.DeviceIdLabel.Name = "DeviceIdLabel";
            this.DeviceIdLabel.Size = new System.Drawing.Size(110, 13);
            this.DeviceIdLabel.TabIndex = 2;
            this.DeviceIdLabel.Text = "Device ID";
            // 
            // DeviceId
            // 
            this.DeviceId.Location = new System.Drawing.Point(128, 40);
            this.DeviceId.Name = "DeviceId";
            this.DeviceId.ReadOnly = true;
            this.DeviceId.Size = new System.Drawing.Size(200, 20);
            this.DeviceId.TabIndex = 3;
            // 
            // VoltageLabel
            // 
            this.VoltageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.VoltageLabel.Location = new System.Drawing.Point(12, 69);
            this.VoltageLabel.Name = "VoltageLabel";
            this.VoltageLabel.Size = new System.Drawing.Size(110, 13);
            this.VoltageLabel.TabIndex = 4;
            this.VoltageLabel.Text = "Supply voltage";
            // 
            // Voltage
            // 
            this.Voltage.Location = new System.Drawing.Point(128, 66);
            this.Voltage.Name = "Voltage";
            this.Voltage.ReadOnly = true;
            this.Voltage.Size = new System.Drawing.Size(200, 20);
            this.Voltage.TabIndex = 5;
            // 
            // DeviceTypeLabel
            // 
            this.DeviceTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DeviceTypeLabel.Location = new System.Drawing.Point(12, 95);
            this.DeviceTypeLabel.Name = "DeviceTypeLabel";
            this.DeviceTypeLabel.Size = new System.Drawing.Size(110, 13);
            this.DeviceTypeLabel.TabIndex = 6;
            this.DeviceTypeLabel.Text = "Device type";
            // 
            // DeviceType
            // 
            this.DeviceType.Location = new System.Drawing.Point(128, 92);
            this.DeviceType.Name = "DeviceType";
            this.DeviceType.ReadOnly = true;
            this.DeviceType.Size = new System.Drawing.Size(200, 20);
            this.DeviceType.TabIndex = 7;
            // 
            // ModuleNameLabel
            // 
            this.ModuleNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ModuleNameLabel.Location = new System.Drawing.Point(12, 131);
            this.ModuleNameLabel.Name = "ModuleNameLabel";
            this.ModuleNameLabel.Size = new System.Drawing.Size(110, 13);
            this.ModuleNameLabel.TabIndex = 8;
            this.ModuleNameLabel.Text = "Module name";
            // 
            // ModuleName
            // 
            this.ModuleName.Location = new System.Drawing.Point(128, 128);
            this.ModuleName.MaxLength = 11;
            this.ModuleName.Name = "ModuleName";
            this.ModuleName.Size = new System.Drawing.Size(200, 20);
            this.ModuleName.TabIndex = 9;
            // 
            // SetName
            // 
            this.SetName.BackColor = System.Drawing.Color.White;
            this.SetName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SetName.Location = new System.Drawing.Point(336, 126);
            this.SetName.Name = "SetName";
            this.SetName.Size = new System.Drawing.Size(75, 23);
            this.SetName.TabIndex = 10;
            this.SetName.Text = "Set";
            this.SetName.UseVisualStyleBackColor = false;
            this.SetName.Click += new System.EventHandler(this.SetName_Click);
            // 
            // SaveDefaults
            // 
            this.SaveDefaults.BackColor = System.Drawing.Color.White;
            this.SaveDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SaveDefaults.Location = new System.Drawing.Point(12, 166);
            this.SaveDefaults.Name = "SaveDefaults";
            this.SaveDefaults.Size = new System.Drawing.Size(160, 23);
            this.SaveDefaults.TabIndex = 11;
            this.SaveDefaults.Text = "Save factory defaults";
            this.SaveDefaults.UseVisualStyleBackColor = false;
            this.SaveDefaults.Click += new System.EventHandler(this.SaveDefaults_Click);
            // 
            // ResetDefaults
            // 
            this.ResetDefaults.BackColor = System.Drawing.Color.White;
            this.ResetDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ResetDefaults.Location = new System.Drawing.Point(178, 166);
            this.ResetDefaults.Name = "ResetDefaults";
            this.ResetDefaults.Size = new System.Drawing.Size(160, 23);
            this.ResetDefaults.TabIndex = 12;
            this.ResetDefaults.Text = "Reset to factory settings";
            this.ResetDefaults.UseVisualStyleBackColor = false;
            this.ResetDefaults.Click += new System.EventHandler(this.ResetDefaults_Click);
            // 
            // EraseDefaults
            // 
            this.EraseDefaults.BackColor = System.Drawing.Color.White;
            this.EraseDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.EraseDefaults.Location = new System.Drawing.Point(344, 166);
            this.EraseDefaults.Name = "EraseDefaults";
            this.EraseDefaults.Size = new System.Drawing.Size(160, 23);
            this.EraseDefaults.TabIndex = 13;
            this.EraseDefaults.Text = "Erase factory settings";
            this.EraseDefaults.UseVisualStyleBackColor = false;
            this.EraseDefaults.Click += new System.EventHandler(this.EraseDefaults_Click);
            // 
            // SystemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 203);
            this.Controls.Add(this.FirmwareVersionLabel);
            this.Controls.Add(this.FirmwareVersion);
            this.Controls.Add(this.DeviceIdLabel);
            this.Controls.Add(this.DeviceId);
            this.Controls.Add(this.VoltageLabel);
            this.Controls.Add(this.Voltage);
            this.Controls.Add(this.DeviceTypeLabel);
            this.Controls.Add(this.DeviceType);
            this.Controls.Add(this.ModuleNameLabel);
            this.Controls.Add(this.ModuleName);
            this.Controls.Add(this.SetName);
            this.Controls.Add(this.SaveDefaults);
            this.Controls.Add(this.ResetDefaults);
            this.Controls.Add(this.EraseDefaults);
            this.MaximizeBox = false;
            this.Name = "SystemInfo";
            this.Text = "System Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SystemInfo_FormClosed);
            this.Load += new System.EventHandler(this.SystemInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
