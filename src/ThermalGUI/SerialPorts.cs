/*
 * A port-picker dialog. It lists the serial port names that SerialPort.GetPortNames reports and
 * loads its captions from Resources\start.ini. When OK is pressed with a port selected, it stores
 * the name in the main window's nameCom, calls the main window's Com(), and closes.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class SerialPorts : Form
    {
        public ThermalGUI evdebexGui;

        private IniParser parser = new IniParser("Resources\\start.ini");
        private SerialCom s = new SerialCom();

        /// <summary>
        /// Icon file name read from the "Ikcon" setting. It stays null if reading the setting
        /// throws.
        /// </summary>
        public String icon;

        private String mes1;
        private String mes2;
        private String mes3;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button OKButton;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.IO.Ports.SerialPort serialPortt;
        private System.ComponentModel.IContainer components = null;

        public SerialPorts(ThermalGUI _evdebexGui)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
        }

        private void SerialPorts_Load(object sender, EventArgs e)
        {
            InitFunc();
            // With no ports present the list stays empty, and OK does nothing.
            String[] ports = SerialPort.GetPortNames();
            foreach (String port in ports)
            {
                this.comboBox1.Items.Add(port);
            }
        }
        
        void InitFunc()
        {
            // A missing setting or icon file is swallowed, which leaves the form's default icon.
            try
            {
                icon = parser.GetSetting("Ikcon", "text");
                this.Icon = new System.Drawing.Icon("Resources\\" + icon);
            }
            catch
            {

            }

            this.Text = parser.GetSetting("PortSelect", "text");
            this.groupBox1.Text = parser.GetSetting("PortSelectGB", "text");

            mes1 = parser.GetSetting("MessageWord1", "text");
            mes2 = parser.GetSetting("MessageWord2", "text");
            mes3 = parser.GetSetting("MessageWord3", "text");
        }

        public void comboBox1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            s.Port = comboBox1.SelectedItem.ToString();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // With no selection the dialog stays open and the main window is not changed.
            if (comboBox1.SelectedItem == null) { return; }
            evdebexGui.nameCom = comboBox1.SelectedItem.ToString();
            evdebexGui.Com();
            this.Close();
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
            this.components = new System.ComponentModel.Container();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.serialPortt = new System.IO.Ports.SerialPort(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(94, 30);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(20, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 67);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Выберите COM порт!";
            // 
            // OKButton
            // 
            this.OKButton.BackColor = System.Drawing.Color.White;
            this.OKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.OKButton.Location = new System.Drawing.Point(160, 109);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // SerialPorts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(300, 144);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "SerialPorts";
            this.Text = "Выбор порта";
            this.Load += new System.EventHandler(this.SerialPorts_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
