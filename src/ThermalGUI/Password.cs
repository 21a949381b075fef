/*
 * Gates other dialogs behind a password. The typed text is hashed with PBKDF2-SHA256, using a salt
 * read from the ini file, and the result is compared with the stored hash. On a match, the form
 * opens whichever dialog the main window's flag asks for and clears that flag. The caller must set
 * exactly one of program, bpr, settings or align before showing this form, because they are
 * checked in that order and the first one set wins. If the form closes without opening anything,
 * all four flags are reset and the main window's timer1 is restarted.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ThermalGUI
{
    public class Password : Form
    {
        /// <summary>
        /// Main window whose public flags choose the target dialog, and whose timer1 is restarted
        /// if nothing is opened.
        /// </summary>
        private ThermalGUI evdebexGui;
        private IniParser parser;
        private SerialCom s;
        /// <summary>
        /// Set only after a target dialog has been shown, so FormClosed leaves the flags and timer
        /// alone.
        /// </summary>
        private bool opened = false;

        private System.Windows.Forms.TextBox PasswordBox;
        private System.Windows.Forms.Button OK;
        private System.ComponentModel.IContainer components = null;

        public Password(ThermalGUI _evdebexGui, SerialCom s, IniParser parser)
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
            this.parser = parser;
        }

        void InitFunc()
        {
            // A missing or unreadable icon file is ignored and the default icon stays.
            try
            {
                this.Icon = new System.Drawing.Icon("Resources\\" + evdebexGui.icon);
            }
            catch
            {

            }

            this.Text = parser.GetSetting("PassTitle", "text");
            this.OK.Text = parser.GetSetting("OK", "text");
        }

        private void Password_Load(object sender, EventArgs e)
        {
            InitFunc();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            string hash;
            // 100000 iterations over SHA-256; the salt setting must be valid Base64 or
            // Convert.FromBase64String throws.
            using (var pbkdf2 = new Rfc2898DeriveBytes(PasswordBox.Text, Convert.FromBase64String(parser.GetSetting("Password", "salt")), 100000, HashAlgorithmName.SHA256))
            {
                // 32 derived bytes give a 44-character Base64 string, which is compared as text
                // with the stored hash.
                hash = Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
            // Empty input is rejected even if its hash would match.
            if (PasswordBox.Text.Length == 0 || hash != parser.GetSetting("Password", "hash"))
            {
                // The form stays open with the box cleared and focused, so the user can retry at
                // once.
                PasswordBox.Clear();
                MessageBox.Show(parser.GetSetting("PassWrong", "text"), parser.GetSetting("MessageWord3", "text"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                PasswordBox.Focus();
                return;
            }

            Form form = null;
            if (evdebexGui.program)
            {
                // Each flag is cleared before its dialog opens, so a later menu click is not
                // routed here again.
                evdebexGui.program = false;
                form = new Programming(evdebexGui, s);
            }
            else if (evdebexGui.bpr)
            {
                evdebexGui.bpr = false;
                // Module 33 or 34 opens BPRERC2, 38 to 41 opens XCoreBadPixel, and any other value
                // opens Bad_Pix_Repl; for example, module 41 lands in the second branch.
                if (evdebexGui.module == 33 || evdebexGui.module == 34)
                {
                    form = new BPRERC2(evdebexGui, s);
                }
                else if (evdebexGui.module >= 38 && evdebexGui.module <= 41)
                {
                    form = new XCore.XCoreBadPixel(evdebexGui, s);
                }
                else
                {
                    form = new Bad_Pix_Repl(evdebexGui, s);
                }
            }
            else if (evdebexGui.settings)
            {
                evdebexGui.settings = false;
                form = new SystemInfo(evdebexGui, s, parser);
            }
            else if (evdebexGui.align)
            {
                evdebexGui.align = false;
                form = new ImageAlignment(evdebexGui, s, parser);
            }

            // If no flag was set, form stays null and opened stays false, so the close below
            // resets the flags and restarts the timer.
            if (form != null)
            {
                opened = true;
                form.BringToFront();
                form.Show();
            }
            this.Close();
        }

        private void Password_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After a successful open, timer1 is not restarted here.
            if (opened) { return; }
            evdebexGui.program = false;
            evdebexGui.bpr = false;
            evdebexGui.settings = false;
            evdebexGui.align = false;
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
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PasswordBox
            // 
            this.PasswordBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PasswordBox.Location = new System.Drawing.Point(12, 14);
            this.PasswordBox.Name = "PasswordBox";
            this.PasswordBox.Size = new System.Drawing.Size(180, 20);
            this.PasswordBox.TabIndex = 0;
            this.PasswordBox.UseSystemPasswordChar = true;
            // 
            // OK
            // 
            this.OK.BackColor = System.Drawing.Color.White;
            this.OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.OK.Location = new System.Drawing.Point(204, 12);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 1;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = false;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Password
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 49);
            this.Controls.Add(this.PasswordBox);
            this.Controls.Add(this.OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Password";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Password_FormClosed);
            this.Load += new System.EventHandler(this.Password_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
