/*
 * Provides a dialog that lets the user pick a date and time and send it to the device over the
 * serial link. On load it sets captions from the INI parser and preloads the picker with the
 * current local time. The Set button packs the picked value into six bytes, appends them to
 * setRecordData and checksums the result before writing. Closing the dialog re-enables and
 * restarts the main form's timer1.
 */
using System;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class Record : Form
    {
        private ThermalGUI evdebexGui;
        private IniParser parser;
        private SerialCom s;

        private System.Windows.Forms.DateTimePicker DatePicker;
        private System.Windows.Forms.Button SetTime;
        private System.ComponentModel.IContainer components = null;

        public Record(ThermalGUI _evdebexGui, SerialCom s, IniParser parser)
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

            this.Text = parser.GetSetting("DaT", "text");
            this.SetTime.Text = parser.GetSetting("Set", "text");
        }

        private void Record_Load(object sender, EventArgs e)
        {
            InitFunc();
            DatePicker.Value = DateTime.Now;
        }

        private void SetTime_Click(object sender, EventArgs e)
        {
            // Any exception from packing or writing is routed to the main form's message routine.
            try
            {
                DateTime t = DatePicker.Value;
                // The year goes out as two digits, so 2024 becomes 24, followed by one byte each
                // for month, day, hour, minute and second; for example, 14:05:09 becomes 14, 5, 9.
                byte[] time = new byte[] { (byte)(t.Year % 100), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second };
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setRecordData, time)));
            }
            catch { evdebexGui.message(); }
        }

        private void Record_FormClosed(object sender, FormClosedEventArgs e)
        {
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
            this.DatePicker = new System.Windows.Forms.DateTimePicker();
            this.SetTime = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DatePicker
            // 
            this.DatePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.DatePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DatePicker.Location = new System.Drawing.Point(26, 23);
            this.DatePicker.Name = "DatePicker";
            this.DatePicker.Size = new System.Drawing.Size(160, 20);
            this.DatePicker.TabIndex = 0;
            // 
            // SetTime
            // 
            this.SetTime.BackColor = System.Drawing.Color.White;
            this.SetTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SetTime.Location = new System.Drawing.Point(202, 21);
            this.SetTime.Name = "SetTime";
            this.SetTime.Size = new System.Drawing.Size(75, 23);
            this.SetTime.TabIndex = 1;
            this.SetTime.Text = "Set";
            this.SetTime.UseVisualStyleBackColor = false;
            this.SetTime.Click += new System.EventHandler(this.SetTime_Click);
            // 
            // Record
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(303, 67);
            this.Controls.Add(this.DatePicker);
            this.Controls.Add(this.SetTime);
            this.MaximizeBox = false;
            this.Name = "Record";
            this.Text = "Date and Time";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Record_FormClosed);
            this.Load += new System.EventHandler(this.Record_Load);
            this.ResumeLayout(false);
        }
    }
}
