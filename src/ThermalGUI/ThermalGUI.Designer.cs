namespace ThermalGUI
{
    partial class ThermalGUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThermalGUI));
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ZoomStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ZoomStaus = new System.Windows.Forms.ToolStripStatusLabel();
            this.Polarity = new System.Windows.Forms.GroupBox();
            this.RainbowRadioButton = new System.Windows.Forms.RadioButton();
            this.IronbowRadioButton = new System.Windows.Forms.RadioButton();
            this.IsotermRadioButton = new System.Windows.Forms.RadioButton();
            this.RedHotRadioButton = new System.Windows.Forms.RadioButton();
            this.BlackHot = new System.Windows.Forms.RadioButton();
            this.WhiteHot = new System.Windows.Forms.RadioButton();
            this.NUC = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.Cross = new System.Windows.Forms.RadioButton();
            this.Reticle_4 = new System.Windows.Forms.RadioButton();
            this.Reticle_3 = new System.Windows.Forms.RadioButton();
            this.Reticle_2 = new System.Windows.Forms.RadioButton();
            this.Reticle_1 = new System.Windows.Forms.RadioButton();
            this.ZOOM = new System.Windows.Forms.GroupBox();
            this.ZoomX4 = new System.Windows.Forms.RadioButton();
            this.ZoomX2 = new System.Windows.Forms.RadioButton();
            this.ZoomX1 = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reticlesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nUCSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bPRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCurrentSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.BridgeToolStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsStaT = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.SaveStat = new System.Windows.Forms.ToolStripStatusLabel();
            this.DeviceTypeToolStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.programmingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.RecTimetoolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.imageAlignmentStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.Polarity.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.ZOOM.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.SuspendLayout();
            // 
            // ZoomStatus
            // 
            this.ZoomStatus.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.ZoomStatus.Name = "ZoomStatus";
            this.ZoomStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // ZoomStaus
            // 
            this.ZoomStaus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ZoomStaus.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.ZoomStaus.Name = "ZoomStaus";
            this.ZoomStaus.Size = new System.Drawing.Size(111, 17);
            this.ZoomStaus.Text = "Увеличение Статус";
            // 
            // Polarity
            // 
            this.Polarity.BackColor = System.Drawing.Color.Transparent;
            this.Polarity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Polarity.Controls.Add(this.RainbowRadioButton);
            this.Polarity.Controls.Add(this.IronbowRadioButton);
            this.Polarity.Controls.Add(this.IsotermRadioButton);
            this.Polarity.Controls.Add(this.RedHotRadioButton);
            this.Polarity.Controls.Add(this.BlackHot);
            this.Polarity.Controls.Add(this.WhiteHot);
            this.Polarity.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Polarity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Polarity.ForeColor = System.Drawing.Color.White;
            this.Polarity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Polarity.Location = new System.Drawing.Point(31, 128);
            this.Polarity.Margin = new System.Windows.Forms.Padding(4);
            this.Polarity.Name = "Polarity";
            this.Polarity.Padding = new System.Windows.Forms.Padding(4);
            this.Polarity.Size = new System.Drawing.Size(420, 103);
            this.Polarity.TabIndex = 12;
            this.Polarity.TabStop = false;
            this.Polarity.Text = "Palette";
            // 
            // RainbowRadioButton
            // 
            this.RainbowRadioButton.AutoSize = true;
            this.RainbowRadioButton.Enabled = false;
            this.RainbowRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RainbowRadioButton.ForeColor = System.Drawing.Color.White;
            this.RainbowRadioButton.Location = new System.Drawing.Point(250, 45);
            this.RainbowRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.RainbowRadioButton.Name = "RainbowRadioButton";
            this.RainbowRadioButton.Size = new System.Drawing.Size(83, 21);
            this.RainbowRadioButton.TabIndex = 9;
            this.RainbowRadioButton.Text = "Rainbow";
            this.RainbowRadioButton.UseVisualStyleBackColor = true;
            this.RainbowRadioButton.CheckedChanged += new System.EventHandler(this.RainbowRadioButton_CheckedChanged);
            // 
            // IronbowRadioButton
            // 
            this.IronbowRadioButton.AutoSize = true;
            this.IronbowRadioButton.Enabled = false;
            this.IronbowRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.IronbowRadioButton.ForeColor = System.Drawing.Color.White;
            this.IronbowRadioButton.Location = new System.Drawing.Point(250, 66);
            this.IronbowRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.IronbowRadioButton.Name = "IronbowRadioButton";
            this.IronbowRadioButton.Size = new System.Drawing.Size(78, 21);
            this.IronbowRadioButton.TabIndex = 8;
            this.IronbowRadioButton.Text = "Ironbow";
            this.IronbowRadioButton.UseVisualStyleBackColor = true;
            this.IronbowRadioButton.CheckedChanged += new System.EventHandler(this.IronbowRadioButton_CheckedChanged);
            // 
            // IsotermRadioButton
            // 
            this.IsotermRadioButton.AutoSize = true;
            this.IsotermRadioButton.Enabled = false;
            this.IsotermRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.IsotermRadioButton.ForeColor = System.Drawing.Color.White;
            this.IsotermRadioButton.Location = new System.Drawing.Point(250, 24);
            this.IsotermRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.IsotermRadioButton.Name = "IsotermRadioButton";
            this.IsotermRadioButton.Size = new System.Drawing.Size(75, 21);
            this.IsotermRadioButton.TabIndex = 7;
            this.IsotermRadioButton.Text = "Isoterm";
            this.IsotermRadioButton.UseVisualStyleBackColor = true;
            this.IsotermRadioButton.CheckedChanged += new System.EventHandler(this.IsotermRadioButton_CheckedChanged);
            // 
            // RedHotRadioButton
            // 
            this.RedHotRadioButton.AutoSize = true;
            this.RedHotRadioButton.Enabled = false;
            this.RedHotRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RedHotRadioButton.ForeColor = System.Drawing.Color.White;
            this.RedHotRadioButton.Location = new System.Drawing.Point(40, 45);
            this.RedHotRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.RedHotRadioButton.Name = "RedHotRadioButton";
            this.RedHotRadioButton.Size = new System.Drawing.Size(79, 21);
            this.RedHotRadioButton.TabIndex = 3;
            this.RedHotRadioButton.Text = "Red hot";
            this.RedHotRadioButton.UseVisualStyleBackColor = true;
            this.RedHotRadioButton.CheckedChanged += new System.EventHandler(this.RedHotRadioButton_CheckedChanged);
            // 
            // BlackHot
            // 
            this.BlackHot.AutoSize = true;
            this.BlackHot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BlackHot.ForeColor = System.Drawing.Color.White;
            this.BlackHot.Location = new System.Drawing.Point(40, 66);
            this.BlackHot.Margin = new System.Windows.Forms.Padding(4);
            this.BlackHot.Name = "BlackHot";
            this.BlackHot.Size = new System.Drawing.Size(125, 21);
            this.BlackHot.TabIndex = 2;
            this.BlackHot.Text = "Тепло черным";
            this.BlackHot.UseVisualStyleBackColor = true;
            this.BlackHot.CheckedChanged += new System.EventHandler(this.BlackHot_CheckedChanged);
            // 
            // WhiteHot
            // 
            this.WhiteHot.AutoSize = true;
            this.WhiteHot.Checked = true;
            this.WhiteHot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.WhiteHot.ForeColor = System.Drawing.Color.White;
            this.WhiteHot.Location = new System.Drawing.Point(40, 24);
            this.WhiteHot.Margin = new System.Windows.Forms.Padding(4);
            this.WhiteHot.Name = "WhiteHot";
            this.WhiteHot.Size = new System.Drawing.Size(117, 21);
            this.WhiteHot.TabIndex = 1;
            this.WhiteHot.TabStop = true;
            this.WhiteHot.Text = "Тепло белым";
            this.WhiteHot.UseVisualStyleBackColor = true;
            this.WhiteHot.CheckedChanged += new System.EventHandler(this.WhiteHot_CheckedChanged);
            // 
            // NUC
            // 
            this.NUC.BackColor = System.Drawing.Color.Black;
            this.NUC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.NUC.ForeColor = System.Drawing.Color.White;
            this.NUC.Location = new System.Drawing.Point(83, 65);
            this.NUC.Margin = new System.Windows.Forms.Padding(4);
            this.NUC.Name = "NUC";
            this.NUC.Size = new System.Drawing.Size(100, 28);
            this.NUC.TabIndex = 15;
            this.NUC.Text = "NUC";
            this.NUC.UseVisualStyleBackColor = false;
            this.NUC.Click += new System.EventHandler(this.NUC_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.groupBox7);
            this.panel1.Controls.Add(this.ZOOM);
            this.panel1.Controls.Add(this.NUC);
            this.panel1.Controls.Add(this.Polarity);
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panel1.ForeColor = System.Drawing.Color.PowderBlue;
            this.panel1.Location = new System.Drawing.Point(16, 119);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(481, 481);
            this.panel1.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.pictureBox5);
            this.groupBox7.Controls.Add(this.pictureBox10);
            this.groupBox7.Controls.Add(this.pictureBox6);
            this.groupBox7.Controls.Add(this.pictureBox2);
            this.groupBox7.Controls.Add(this.pictureBox3);
            this.groupBox7.Controls.Add(this.Cross);
            this.groupBox7.Controls.Add(this.Reticle_4);
            this.groupBox7.Controls.Add(this.Reticle_3);
            this.groupBox7.Controls.Add(this.Reticle_2);
            this.groupBox7.Controls.Add(this.Reticle_1);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox7.ForeColor = System.Drawing.Color.White;
            this.groupBox7.Location = new System.Drawing.Point(31, 239);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox7.Size = new System.Drawing.Size(420, 236);
            this.groupBox7.TabIndex = 18;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Перекрестие";
            this.groupBox7.Visible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(40, 105);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(43, 39);
            this.pictureBox5.TabIndex = 33;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(225, 36);
            this.pictureBox10.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(43, 39);
            this.pictureBox10.TabIndex = 32;
            this.pictureBox10.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(225, 174);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(43, 39);
            this.pictureBox6.TabIndex = 31;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(225, 105);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(43, 39);
            this.pictureBox2.TabIndex = 27;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(40, 36);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(43, 39);
            this.pictureBox3.TabIndex = 28;
            this.pictureBox3.TabStop = false;
            // 
            // Cross
            // 
            this.Cross.AutoSize = true;
            this.Cross.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Cross.ForeColor = System.Drawing.Color.White;
            this.Cross.Location = new System.Drawing.Point(276, 192);
            this.Cross.Margin = new System.Windows.Forms.Padding(4);
            this.Cross.Name = "Cross";
            this.Cross.Size = new System.Drawing.Size(66, 21);
            this.Cross.TabIndex = 6;
            this.Cross.Text = "Тип 5";
            this.Cross.UseVisualStyleBackColor = true;
            this.Cross.CheckedChanged += new System.EventHandler(this.Cross_CheckedChanged);
            // 
            // Reticle_4
            // 
            this.Reticle_4.AutoSize = true;
            this.Reticle_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Reticle_4.ForeColor = System.Drawing.Color.White;
            this.Reticle_4.Location = new System.Drawing.Point(276, 123);
            this.Reticle_4.Margin = new System.Windows.Forms.Padding(4);
            this.Reticle_4.Name = "Reticle_4";
            this.Reticle_4.Size = new System.Drawing.Size(66, 21);
            this.Reticle_4.TabIndex = 5;
            this.Reticle_4.Text = "Тип 4";
            this.Reticle_4.UseVisualStyleBackColor = true;
            this.Reticle_4.CheckedChanged += new System.EventHandler(this.Reticle_4_CheckedChanged);
            // 
            // Reticle_3
            // 
            this.Reticle_3.AutoSize = true;
            this.Reticle_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Reticle_3.ForeColor = System.Drawing.Color.White;
            this.Reticle_3.Location = new System.Drawing.Point(93, 123);
            this.Reticle_3.Margin = new System.Windows.Forms.Padding(4);
            this.Reticle_3.Name = "Reticle_3";
            this.Reticle_3.Size = new System.Drawing.Size(66, 21);
            this.Reticle_3.TabIndex = 4;
            this.Reticle_3.Text = "Тип 3";
            this.Reticle_3.UseVisualStyleBackColor = true;
            this.Reticle_3.CheckedChanged += new System.EventHandler(this.Reticle_3_CheckedChanged);
            // 
            // Reticle_2
            // 
            this.Reticle_2.AutoSize = true;
            this.Reticle_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Reticle_2.ForeColor = System.Drawing.Color.White;
            this.Reticle_2.Location = new System.Drawing.Point(276, 54);
            this.Reticle_2.Margin = new System.Windows.Forms.Padding(4);
            this.Reticle_2.Name = "Reticle_2";
            this.Reticle_2.Size = new System.Drawing.Size(66, 21);
            this.Reticle_2.TabIndex = 3;
            this.Reticle_2.Text = "Тип 2";
            this.Reticle_2.UseVisualStyleBackColor = true;
            this.Reticle_2.CheckedChanged += new System.EventHandler(this.Reticle_2_CheckedChanged);
            // 
            // Reticle_1
            // 
            this.Reticle_1.AutoSize = true;
            this.Reticle_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Reticle_1.ForeColor = System.Drawing.Color.White;
            this.Reticle_1.Location = new System.Drawing.Point(91, 54);
            this.Reticle_1.Margin = new System.Windows.Forms.Padding(4);
            this.Reticle_1.Name = "Reticle_1";
            this.Reticle_1.Size = new System.Drawing.Size(66, 21);
            this.Reticle_1.TabIndex = 2;
            this.Reticle_1.Text = "Тип 1";
            this.Reticle_1.UseVisualStyleBackColor = true;
            this.Reticle_1.CheckedChanged += new System.EventHandler(this.Reticle_1_CheckedChanged);
            // 
            // ZOOM
            // 
            this.ZOOM.BackColor = System.Drawing.Color.Transparent;
            this.ZOOM.Controls.Add(this.ZoomX4);
            this.ZOOM.Controls.Add(this.ZoomX2);
            this.ZOOM.Controls.Add(this.ZoomX1);
            this.ZOOM.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ZOOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ZOOM.ForeColor = System.Drawing.Color.White;
            this.ZOOM.Location = new System.Drawing.Point(256, 16);
            this.ZOOM.Margin = new System.Windows.Forms.Padding(4);
            this.ZOOM.Name = "ZOOM";
            this.ZOOM.Padding = new System.Windows.Forms.Padding(4);
            this.ZOOM.Size = new System.Drawing.Size(195, 108);
            this.ZOOM.TabIndex = 16;
            this.ZOOM.TabStop = false;
            this.ZOOM.Text = "Увеличение";
            // 
            // ZoomX4
            // 
            this.ZoomX4.AutoSize = true;
            this.ZoomX4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ZoomX4.ForeColor = System.Drawing.Color.White;
            this.ZoomX4.Location = new System.Drawing.Point(25, 75);
            this.ZoomX4.Margin = new System.Windows.Forms.Padding(4);
            this.ZoomX4.Name = "ZoomX4";
            this.ZoomX4.Size = new System.Drawing.Size(99, 21);
            this.ZoomX4.TabIndex = 4;
            this.ZoomX4.Text = "Увелич. x4";
            this.ZoomX4.UseVisualStyleBackColor = true;
            this.ZoomX4.CheckedChanged += new System.EventHandler(this.ZoomX4_CheckedChanged);
            // 
            // ZoomX2
            // 
            this.ZoomX2.AutoSize = true;
            this.ZoomX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ZoomX2.ForeColor = System.Drawing.Color.White;
            this.ZoomX2.Location = new System.Drawing.Point(25, 50);
            this.ZoomX2.Margin = new System.Windows.Forms.Padding(4);
            this.ZoomX2.Name = "ZoomX2";
            this.ZoomX2.Size = new System.Drawing.Size(99, 21);
            this.ZoomX2.TabIndex = 3;
            this.ZoomX2.Text = "Увелич. x2";
            this.ZoomX2.UseVisualStyleBackColor = true;
            this.ZoomX2.CheckedChanged += new System.EventHandler(this.ZoomX2_CheckedChanged);
            // 
            // ZoomX1
            // 
            this.ZoomX1.AutoSize = true;
            this.ZoomX1.Checked = true;
            this.ZoomX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ZoomX1.ForeColor = System.Drawing.Color.White;
            this.ZoomX1.Location = new System.Drawing.Point(25, 23);
            this.ZoomX1.Margin = new System.Windows.Forms.Padding(4);
            this.ZoomX1.Name = "ZoomX1";
            this.ZoomX1.Size = new System.Drawing.Size(99, 21);
            this.ZoomX1.TabIndex = 2;
            this.ZoomX1.TabStop = true;
            this.ZoomX1.Text = "Увелич. x1";
            this.ZoomX1.UseVisualStyleBackColor = true;
            this.ZoomX1.CheckedChanged += new System.EventHandler(this.ZoomX1_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBox6.ForeColor = System.Drawing.Color.White;
            this.groupBox6.Location = new System.Drawing.Point(31, 16);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox6.Size = new System.Drawing.Size(217, 108);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Компенсация неоднородности - NUC";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // reticlesToolStripMenuItem
            // 
            this.reticlesToolStripMenuItem.Name = "reticlesToolStripMenuItem";
            this.reticlesToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // nUCSettingsToolStripMenuItem
            // 
            this.nUCSettingsToolStripMenuItem.Name = "nUCSettingsToolStripMenuItem";
            this.nUCSettingsToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // imageDownloadToolStripMenuItem
            // 
            this.imageDownloadToolStripMenuItem.Name = "imageDownloadToolStripMenuItem";
            this.imageDownloadToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // bPRToolStripMenuItem
            // 
            this.bPRToolStripMenuItem.Name = "bPRToolStripMenuItem";
            this.bPRToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // saveCurrentSettingsToolStripMenuItem
            // 
            this.saveCurrentSettingsToolStripMenuItem.Name = "saveCurrentSettingsToolStripMenuItem";
            this.saveCurrentSettingsToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // systemInformationToolStripMenuItem
            // 
            this.systemInformationToolStripMenuItem.Name = "systemInformationToolStripMenuItem";
            this.systemInformationToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BridgeToolStrip,
            this.toolStripStatusLabel1,
            this.stsStaT,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.SaveStat,
            this.DeviceTypeToolStrip});
            this.statusStrip1.Location = new System.Drawing.Point(0, 611);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(515, 30);
            this.statusStrip1.TabIndex = 33;
            this.statusStrip1.Text = "stsStatus";
            // 
            // BridgeToolStrip
            // 
            this.BridgeToolStrip.Name = "BridgeToolStrip";
            this.BridgeToolStrip.Size = new System.Drawing.Size(0, 24);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 24);
            // 
            // stsStaT
            // 
            this.stsStaT.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.stsStaT.ForeColor = System.Drawing.Color.Black;
            this.stsStaT.Name = "stsStaT";
            this.stsStaT.Size = new System.Drawing.Size(4, 24);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 24);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(109, 24);
            this.toolStripStatusLabel4.Text = "Увеличение 1";
            // 
            // SaveStat
            // 
            this.SaveStat.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.SaveStat.Name = "SaveStat";
            this.SaveStat.Size = new System.Drawing.Size(4, 24);
            // 
            // DeviceTypeToolStrip
            // 
            this.DeviceTypeToolStrip.Name = "DeviceTypeToolStrip";
            this.DeviceTypeToolStrip.Size = new System.Drawing.Size(0, 24);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem9});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(515, 28);
            this.menuStrip1.TabIndex = 34;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(115, 21);
            this.connectionToolStripMenuItem.Text = " Подключение";
            this.connectionToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.connectionToolStripMenuItem.ToolTipText = "връзка";
            this.connectionToolStripMenuItem.Click += new System.EventHandler(this.connectionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.programmingToolStripMenuItem,
            this.toolStripMenuItem8,
            this.RecTimetoolStrip,
            this.imageAlignmentStripMenu,
            this.toolStripMenuItem6});
            this.toolStripMenuItem1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(112, 24);
            this.toolStripMenuItem1.Text = "Инструменты";
            this.toolStripMenuItem1.ToolTipText = "Settings";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(290, 26);
            this.toolStripMenuItem2.Text = "Прицельная марка";
            this.toolStripMenuItem2.Visible = false;
            this.toolStripMenuItem2.Click += new System.EventHandler(this.reticlesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(290, 26);
            this.toolStripMenuItem3.Text = "Настройки компенсации (NUC)";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.nUCSettingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(290, 26);
            this.toolStripMenuItem4.Text = "snap";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.imageDownloadToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(290, 26);
            this.toolStripMenuItem5.Text = "BPR";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.bPRToolStripMenuItem_Click);
            // 
            // programmingToolStripMenuItem
            // 
            this.programmingToolStripMenuItem.Name = "programmingToolStripMenuItem";
            this.programmingToolStripMenuItem.Size = new System.Drawing.Size(290, 26);
            this.programmingToolStripMenuItem.Text = "Programming";
            this.programmingToolStripMenuItem.Click += new System.EventHandler(this.programmingToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(290, 26);
            this.toolStripMenuItem8.Text = "System Settings";
            this.toolStripMenuItem8.Visible = false;
            this.toolStripMenuItem8.Click += new System.EventHandler(this.systemInformationToolStripMenuItem_Click);
            // 
            // RecTimetoolStrip
            // 
            this.RecTimetoolStrip.Name = "RecTimetoolStrip";
            this.RecTimetoolStrip.Size = new System.Drawing.Size(290, 26);
            this.RecTimetoolStrip.Text = "Date and Time";
            this.RecTimetoolStrip.Visible = false;
            this.RecTimetoolStrip.Click += new System.EventHandler(this.RecTimetoolStrip_Click);
            // 
            // imageAlignmentStripMenu
            // 
            this.imageAlignmentStripMenu.Name = "imageAlignmentStripMenu";
            this.imageAlignmentStripMenu.Size = new System.Drawing.Size(290, 26);
            this.imageAlignmentStripMenu.Text = "Image alignment";
            this.imageAlignmentStripMenu.Visible = false;
            this.imageAlignmentStripMenu.Click += new System.EventHandler(this.imageAlignmentStripMenu_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(290, 26);
            this.toolStripMenuItem6.Text = "sav";
            this.toolStripMenuItem6.Visible = false;
            this.toolStripMenuItem6.Click += new System.EventHandler(this.saveCurrentSettingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(58, 21);
            this.toolStripMenuItem9.Text = "about";
            this.toolStripMenuItem9.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStripMenuItem9.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(139, 54);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(216, 39);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox12
            // 
            this.pictureBox12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox12.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox12.Location = new System.Drawing.Point(100, 50);
            this.pictureBox12.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(317, 62);
            this.pictureBox12.TabIndex = 36;
            this.pictureBox12.TabStop = false;
            // 
            // ThermalGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(240)))), ((int)(((byte)(230)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(515, 641);
            this.Controls.Add(this.pictureBox12);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "ThermalGUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ThermalGUI";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ThermalGUI_FormClosing);
            this.Load += new System.EventHandler(this.ThermalGUI_Load);
            this.Polarity.ResumeLayout(false);
            this.Polarity.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ZOOM.ResumeLayout(false);
            this.ZOOM.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
