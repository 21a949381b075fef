namespace ThermalGUI
{
    partial class Bad_Pix_Repl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bad_Pix_Repl));
            this.Slow_Up = new System.Windows.Forms.Button();
            this.LeftSlow = new System.Windows.Forms.Button();
            this.SlowDown = new System.Windows.Forms.Button();
            this.RightSlow = new System.Windows.Forms.Button();
            this.Fast_Up = new System.Windows.Forms.Button();
            this.RightFast = new System.Windows.Forms.Button();
            this.FastDown = new System.Windows.Forms.Button();
            this.LeftFast = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.Set = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SignCross = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Slow_Up
            // 
            this.Slow_Up.BackColor = System.Drawing.Color.White;
            this.Slow_Up.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.Slow_Up.ForeColor = System.Drawing.Color.Black;
            this.Slow_Up.Location = new System.Drawing.Point(145, 76);
            this.Slow_Up.Margin = new System.Windows.Forms.Padding(4);
            this.Slow_Up.Name = "Slow_Up";
            this.Slow_Up.Size = new System.Drawing.Size(51, 28);
            this.Slow_Up.TabIndex = 0;
            this.Slow_Up.Text = "˄";
            this.Slow_Up.UseVisualStyleBackColor = false;
            this.Slow_Up.Click += new System.EventHandler(this.Slow_Up_Click);
            // 
            // LeftSlow
            // 
            this.LeftSlow.BackColor = System.Drawing.Color.White;
            this.LeftSlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LeftSlow.ForeColor = System.Drawing.Color.Black;
            this.LeftSlow.Location = new System.Drawing.Point(87, 112);
            this.LeftSlow.Margin = new System.Windows.Forms.Padding(4);
            this.LeftSlow.Name = "LeftSlow";
            this.LeftSlow.Size = new System.Drawing.Size(51, 47);
            this.LeftSlow.TabIndex = 1;
            this.LeftSlow.Text = "˂";
            this.LeftSlow.UseVisualStyleBackColor = false;
            this.LeftSlow.Click += new System.EventHandler(this.LeftSlow_Click);
            // 
            // SlowDown
            // 
            this.SlowDown.BackColor = System.Drawing.Color.White;
            this.SlowDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.SlowDown.ForeColor = System.Drawing.Color.Black;
            this.SlowDown.Location = new System.Drawing.Point(145, 175);
            this.SlowDown.Margin = new System.Windows.Forms.Padding(4);
            this.SlowDown.Name = "SlowDown";
            this.SlowDown.Size = new System.Drawing.Size(51, 28);
            this.SlowDown.TabIndex = 2;
            this.SlowDown.Text = "˅";
            this.SlowDown.UseVisualStyleBackColor = false;
            this.SlowDown.Click += new System.EventHandler(this.SlowDown_Click);
            // 
            // RightSlow
            // 
            this.RightSlow.BackColor = System.Drawing.Color.White;
            this.RightSlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.RightSlow.ForeColor = System.Drawing.Color.Black;
            this.RightSlow.Location = new System.Drawing.Point(204, 112);
            this.RightSlow.Margin = new System.Windows.Forms.Padding(4);
            this.RightSlow.Name = "RightSlow";
            this.RightSlow.Size = new System.Drawing.Size(51, 47);
            this.RightSlow.TabIndex = 3;
            this.RightSlow.Text = "˃";
            this.RightSlow.UseVisualStyleBackColor = false;
            this.RightSlow.Click += new System.EventHandler(this.RightSlow_Click);
            // 
            // Fast_Up
            // 
            this.Fast_Up.BackColor = System.Drawing.Color.White;
            this.Fast_Up.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Fast_Up.ForeColor = System.Drawing.Color.Black;
            this.Fast_Up.Location = new System.Drawing.Point(145, 17);
            this.Fast_Up.Margin = new System.Windows.Forms.Padding(4);
            this.Fast_Up.Name = "Fast_Up";
            this.Fast_Up.Size = new System.Drawing.Size(51, 52);
            this.Fast_Up.TabIndex = 4;
            this.Fast_Up.Text = "˄\r\n˄\r\n";
            this.Fast_Up.UseVisualStyleBackColor = false;
            this.Fast_Up.Click += new System.EventHandler(this.Fast_Up_Click);
            // 
            // RightFast
            // 
            this.RightFast.BackColor = System.Drawing.Color.White;
            this.RightFast.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.RightFast.ForeColor = System.Drawing.Color.Black;
            this.RightFast.Location = new System.Drawing.Point(263, 112);
            this.RightFast.Margin = new System.Windows.Forms.Padding(4);
            this.RightFast.Name = "RightFast";
            this.RightFast.Size = new System.Drawing.Size(67, 47);
            this.RightFast.TabIndex = 5;
            this.RightFast.Text = "˃ ˃";
            this.RightFast.UseVisualStyleBackColor = false;
            this.RightFast.Click += new System.EventHandler(this.RightFast_Click);
            // 
            // FastDown
            // 
            this.FastDown.BackColor = System.Drawing.Color.White;
            this.FastDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.FastDown.ForeColor = System.Drawing.Color.Black;
            this.FastDown.Location = new System.Drawing.Point(145, 210);
            this.FastDown.Margin = new System.Windows.Forms.Padding(4);
            this.FastDown.Name = "FastDown";
            this.FastDown.Size = new System.Drawing.Size(51, 52);
            this.FastDown.TabIndex = 6;
            this.FastDown.Text = "˅\r\n˅\r\n";
            this.FastDown.UseVisualStyleBackColor = false;
            this.FastDown.Click += new System.EventHandler(this.FastDown_Click);
            // 
            // LeftFast
            // 
            this.LeftFast.BackColor = System.Drawing.Color.White;
            this.LeftFast.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LeftFast.ForeColor = System.Drawing.Color.Black;
            this.LeftFast.Location = new System.Drawing.Point(12, 112);
            this.LeftFast.Margin = new System.Windows.Forms.Padding(4);
            this.LeftFast.Name = "LeftFast";
            this.LeftFast.Size = new System.Drawing.Size(67, 47);
            this.LeftFast.TabIndex = 7;
            this.LeftFast.Text = "˂ ˂";
            this.LeftFast.UseVisualStyleBackColor = false;
            this.LeftFast.Click += new System.EventHandler(this.LeftFast_Click);
            // 
            // Delete
            // 
            this.Delete.BackColor = System.Drawing.Color.White;
            this.Delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Delete.ForeColor = System.Drawing.Color.Black;
            this.Delete.Location = new System.Drawing.Point(21, 206);
            this.Delete.Margin = new System.Windows.Forms.Padding(4);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(100, 28);
            this.Delete.TabIndex = 8;
            this.Delete.Text = "Удалить";
            this.Delete.UseVisualStyleBackColor = false;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // Set
            // 
            this.Set.BackColor = System.Drawing.Color.White;
            this.Set.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Set.ForeColor = System.Drawing.Color.Black;
            this.Set.Location = new System.Drawing.Point(21, 31);
            this.Set.Margin = new System.Windows.Forms.Padding(4);
            this.Set.Name = "Set";
            this.Set.Size = new System.Drawing.Size(100, 28);
            this.Set.TabIndex = 9;
            this.Set.Text = "Задать";
            this.Set.UseVisualStyleBackColor = false;
            this.Set.Click += new System.EventHandler(this.Set_Click);
            // 
            // Save
            // 
            this.Save.BackColor = System.Drawing.Color.White;
            this.Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Save.ForeColor = System.Drawing.Color.Black;
            this.Save.Location = new System.Drawing.Point(21, 122);
            this.Save.Margin = new System.Windows.Forms.Padding(4);
            this.Save.Name = "Save";
            this.Save.Size = new System.Drawing.Size(100, 28);
            this.Save.TabIndex = 10;
            this.Save.Text = "Сохранить";
            this.Save.UseVisualStyleBackColor = false;
            this.Save.Click += new System.EventHandler(this.Save_Click);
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
            this.groupBox1.Location = new System.Drawing.Point(11, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(345, 272);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // SignCross
            // 
            this.SignCross.Appearance = System.Windows.Forms.Appearance.Button;
            this.SignCross.AutoSize = true;
            this.SignCross.Image = ((System.Drawing.Image)(resources.GetObject("SignCross.Image")));
            this.SignCross.Location = new System.Drawing.Point(145, 112);
            this.SignCross.Margin = new System.Windows.Forms.Padding(4);
            this.SignCross.Name = "SignCross";
            this.SignCross.Size = new System.Drawing.Size(38, 38);
            this.SignCross.TabIndex = 12;
            this.SignCross.UseVisualStyleBackColor = true;
            this.SignCross.CheckedChanged += new System.EventHandler(this.SignCross_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Set);
            this.groupBox2.Controls.Add(this.Delete);
            this.groupBox2.Controls.Add(this.Save);
            this.groupBox2.Location = new System.Drawing.Point(364, 15);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(144, 272);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            // 
            // Bad_Pix_Repl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 303);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Bad_Pix_Repl";
            this.Text = "BPR";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Bad_Pix_Repl_FormClosing);
            this.Load += new System.EventHandler(this.Bad_Pix_Repl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Slow_Up;
        private System.Windows.Forms.Button LeftSlow;
        private System.Windows.Forms.Button SlowDown;
        private System.Windows.Forms.Button RightSlow;
        private System.Windows.Forms.Button Fast_Up;
        private System.Windows.Forms.Button RightFast;
        private System.Windows.Forms.Button FastDown;
        private System.Windows.Forms.Button LeftFast;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.Button Set;
        private System.Windows.Forms.Button Save;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox SignCross;
    }
}
