/*
 * Event handlers that turn clicks on the main window into commands on the shared serial link s and
 * open the tool dialogs. Radio-button handlers take a cmdUtil array, often with a one-byte code
 * appended by cmdUtil.Concat, and write it with s.PortWrite, mostly from a Task.Factory task. Most
 * device-bound handlers honour the shared drCskip flag. Communication and StatusTimering raise
 * that flag while they set the controls to match the device, so mirroring a state does not send it
 * back. Most dialog launchers stop timer1 first, so the periodic StatusTimering poll stops writing
 * to s while the dialog, which is handed the same SerialCom, uses it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;

namespace ThermalGUI
{
    public partial class ThermalGUI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sends NUCOX through CheckSumD and then blocks the UI thread for 250 ms after the write.
        /// drCskip is not consulted, so every click writes.
        /// </summary>
        private void NUC_Click(object sender, EventArgs e)
        {
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.NUCOX));
            System.Threading.Thread.Sleep(250);
        }
        /// <summary>
        /// Runs in a background task. Only the newly checked button of the group acts, because the
        /// button being unchecked also raises CheckedChanged, with Checked false. When drCskip is
        /// set, the change came from mirroring the device state, so only the status label is
        /// updated. Otherwise setZoom1 is sent first. Label updates go through Invoke because the
        /// task is not on the UI thread.
        /// </summary>
        public void ZoomX1_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (ZoomX1.Checked)
                {
                    if (drCskip)
                    {
                        Invoke(new MethodInvoker(() => toolStripStatusLabel4.Text = parser.GetSetting("Zoomx1", "text")));
                    }
                    else
                    {
                        s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setZoom1));
                        Invoke(new MethodInvoker(() => toolStripStatusLabel4.Text = parser.GetSetting("Zoomx1", "text")));
                    }
                }
            });
        }

        /// <summary>
        /// Same pattern as ZoomX1_CheckedChanged, with setZoom2 and the Zoomx2 label text.
        /// </summary>
        public void ZoomX2_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (ZoomX2.Checked)
                {
                    if (drCskip)
                    {
                        Invoke(new MethodInvoker(() => toolStripStatusLabel4.Text = parser.GetSetting("Zoomx2", "text")));
                    }
                    else
                    {
                        s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setZoom2));
                        Invoke(new MethodInvoker(() => toolStripStatusLabel4.Text = parser.GetSetting("Zoomx2", "text")));
                    }
                }
            });
        }

        /// <summary>
        /// Same pattern. Note that the x4 button sends setZoom3, and that Communication checks this
        /// button when status bit 4 is set.
        /// </summary>
        public void ZoomX4_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (ZoomX4.Checked)
                {
                    if (drCskip)
                    {
                        Invoke(new MethodInvoker(() => toolStripStatusLabel4.Text = parser.GetSetting("Zoomx4", "text")));
                    }
                    else
                    {
                        s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setZoom3));
                        Invoke(new MethodInvoker(() => toolStripStatusLabel4.Text = parser.GetSetting("Zoomx4", "text")));
                    }
                }
            });
        }

        /// <summary>
        /// Acts only while the port is open. Checking sends horizontalCheched unless drCskip is
        /// set. Unchecking sends horizontalUnCheched even while drCskip is set. Both arrays are
        /// written as stored, without CheckSumD. The sender must be a CheckBox, or the cast throws
        /// inside the task.
        /// </summary>
        public void Horizontal_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (s.IsPortOpened())
                {
                    CheckBox c = (CheckBox)sender;
                    if (c.Checked)
                    {
                        if (drCskip) { return; }
                        s.PortWrite(cmdUtil.horizontalCheched);
                    }
                    else
                        s.PortWrite(cmdUtil.horizontalUnCheched);
                }
            });
        }
        /// <summary>
        /// Mirror of Horizontal_CheckedChanged for the vertical pair of commands, with the same
        /// drCskip asymmetry between checking and unchecking.
        /// </summary>
        public void Vertical_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
            if (s.IsPortOpened())
            {
                CheckBox c = (CheckBox)sender;
                if (c.Checked)
                {
                    if (drCskip) { return; }
                    s.PortWrite(cmdUtil.verticalChecked);
                } 
                else
                    s.PortWrite(cmdUtil.verticalUnChecked);
            } 
            });
        }
        /// <summary>
        /// Reticle handlers append a one-byte reticle number to setReticleNumber: Reticle_1 to
        /// Reticle_4 send 0 to 3, and Cross sends 0xFF. These are the same values GetReticle maps
        /// back to these buttons. The drCskip test runs on the UI thread before the task starts, so
        /// it sees the value that was raised while Control_Invoke checks the button.
        /// </summary>
        public void Reticle_1_CheckedChanged(object sender, EventArgs e)
        {
            if (Reticle_1.Checked)
            {
                if (drCskip) { return; }
                // The frame is built before the task starts, so the same bytes are both written
                // and logged as hex to the debug output.
                byte[] toWrite = cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setReticleNumber, 0x0));
                Task.Factory.StartNew(() =>
                        s.PortWrite(toWrite)
                );
                Debug.Write("-> "+ cmdUtil.bytesToHex(toWrite)+Environment.NewLine);
            }
        }
        public void Reticle_2_CheckedChanged(object sender, EventArgs e)
        {
            if (Reticle_2.Checked)
            {
                if (drCskip) { return; }
                Task.Factory.StartNew(() =>
                        s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setReticleNumber, 0x1)))
                );
            }
        }
        public void Reticle_3_CheckedChanged(object sender, EventArgs e)
        {
            if (Reticle_3.Checked)
            {
                if (drCskip) { return; }
                Task.Factory.StartNew(() =>
                     s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setReticleNumber, 0x2)))
                );
            }
        }
        public void Reticle_4_CheckedChanged(object sender, EventArgs e)
        {
            if (Reticle_4.Checked)
            {
                if (drCskip) { return; }
                Task.Factory.StartNew(() =>
                     s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setReticleNumber, 0x3)))
                );
            }
        }
        /// <summary>
        /// 0xFF selects the Cross shape, and GetReticle maps a reply byte of 255 back to this
        /// button.
        /// </summary>
        public void Cross_CheckedChanged(object sender, EventArgs e)
        {
            if (Cross.Checked)
            {
                if (drCskip) { return; }
                Task.Factory.StartNew(() =>
                     s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setReticleNumber, 0xFF)))
                );
            }
        }

        //------------------------------------------------------------------------------------------ ToolStrip Buttom 
        private void programmingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops the status poll so StatusTimering does not write on s while the opened
                // form, which gets the same SerialCom, is in use. Nothing in this handler restarts
                // timer1.
                if (timer1.Enabled) timer1.Enabled = false;
                // An INI Pass value of "true", in any letter case, opens Programming directly. Any
                // other value goes through the Password form, with the public program flag raised
                // first. Any exception, including a null setting reaching ToLower, falls to
                // message().
                if (parser.GetSetting("Pass", "text").ToLower() == "true")
                {
                    Programming p = new Programming(this, s);
                    p.BringToFront();
                    p.Show();
                }
                else
                {
                    program = true;
                    pass = new Password(this, s, parser);
                    pass.BringToFront();
                    pass.Show();
                }
            }
            catch
            {
                message();
            }
        }

        /// <summary>
        /// Opens the Record form without checking the port first, unlike the reticle and NUC
        /// launchers. Any failure shows message().
        /// </summary>
        private void RecTimetoolStrip_Click(object sender, EventArgs e)
        {
            try
            {
                if (timer1.Enabled) timer1.Enabled = false;
                record = new Record(this, s, parser);
                record.BringToFront();
                record.Show();
            }
            catch
            {
                message();
            }
        }

        private void reticlesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires an open port. Otherwise the generic message() box is shown and no form
                // opens.
                if (s.IsPortOpened())
                {
                    if (timer1.Enabled) { timer1.Enabled = false; timer1.Stop(); }
                    reticle = new Reticle(this, s, parser);
                    reticle.BringToFront();
                    reticle.Show();
                }
                else message();
            }
            catch
            {
                message();
            }
        }

        private void nUCSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (s.IsPortOpened())
                {
                    if (timer1.Enabled) timer1.Enabled = false;
                    // Asks the device for its shutter type before opening NUC_Settings, and reads
                    // the reply from s.DataBytes 150 ms later on the UI thread.
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getShutterType));
                    System.Threading.Thread.Sleep(150);
                    comb = s.DataBytes;
                    if (comb != null)
                    {
                        // The code byte sits second from the end of the reply. A value of 1 opens
                        // NUC_Settings, 0 shows the MessageWord11/MessageWord10 warning, and any
                        // other value does nothing.
                        switch (comb[comb.Length - 2])
                        {
                            case 1:
                                nucSettings = new NUC_Settings(this, s, parser);
                                nucSettings.BringToFront();
                                nucSettings.Show();
                                break;
                            case 0:
                                string Wr1 = parser.GetSetting("MessageWord11", "text");
                                string Wrn1 = parser.GetSetting("MessageWord10", "text");
                                MessageBox.Show(Wr1, Wrn1, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                break;
                        }
                    }
                    else
                    {
                        // With no reply bytes at all, the settings form opens anyway.
                        nucSettings = new NUC_Settings(this, s, parser);
                        nucSettings.BringToFront();
                        nucSettings.Show();
                    }
                }
                else message();
            }
            catch 
            {
                message(); 
            } 
        }

        private void connectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the SerialPorts picker and passes it this form. The status timer keeps
            // running.
            SerialPorts sport = new SerialPorts(this);
            sport.StartPosition = FormStartPosition.CenterScreen;
            sport.BringToFront();
            sport.Show();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 about = new AboutBox1();
            about.BringToFront();
            about.Show();
        }

        private void imageDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (s.IsPortOpened())
                { 
                    // The wait cursor covers only the creation of the form, because Show returns
                    // without waiting for the form to close.
                    this.Cursor = Cursors.WaitCursor;
                    if (timer1.Enabled) timer1.Enabled = false;  
                    // Modules 38 to 41 use XCoreImage with the INI parser. Every other module
                    // value, including the default 0, uses SnapDown.
                    if (module == 38 || module == 39 || module == 40 || module == 41)
                    {
                        xCoreSnap = new XCoreImage(this, s, parser);
                        xCoreSnap.BringToFront();
                        xCoreSnap.Show();
                    }
                    else
                    {
                        snapDown = new SnapDown(this, s);
                        snapDown.BringToFront();
                        snapDown.Show();
                    }
                    this.Cursor = Cursors.Arrow;
                }
                else message();
            }
            catch 
            {
                message(); 
            } 
        }

        private void SetInternalNUC()
        {
            // Puts the device into maintenance and then sends SetInternalNUC, pausing 250 ms after
            // each write on the calling thread. SetExternalNUC below is the same sequence with the
            // external command. Both write the stored arrays directly.
            s.PortWrite(cmdUtil.maintenance);
            System.Threading.Thread.Sleep(250);
            s.PortWrite(cmdUtil.SetInternalNUC);
            System.Threading.Thread.Sleep(250);
        }
        private void SetExternalNUC()
        {
            s.PortWrite(cmdUtil.maintenance);
            System.Threading.Thread.Sleep(250);
            s.PortWrite(cmdUtil.SetExternalNUC);
            System.Threading.Thread.Sleep(250);
        }

        private void saveCurrentSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (s.IsPortOpened())
                {
                    // The saving flag is raised for the whole sequence. While it is set,
                    // GetReticle sends SavingOff instead of checking a reticle button.
                    saving = true;
                    this.Cursor = Cursors.WaitCursor;
                    s.PortWrite(cmdUtil.maintenance);
                    System.Threading.Thread.Sleep(250);
                    // Modules 3 and 4 with nucON '0' (status bit 3 clear in the last Communication
                    // reply) are switched to internal NUC for the save and back to external
                    // afterwards. Other modules save and then wait 2500 ms. Worked timing for a
                    // module other than 3 or 4: 250 + 2500 + 500 = 3250 ms of UI-thread sleeps.
                    // For module 3 with nucON '0': 250 + 4 × 250 + 500 = 1750 ms.
                    if (module == 3 || module == 4)
                    {
                        if (nucON == '0')
                        {
                            SetInternalNUC();
                            save();
                            SetExternalNUC();
                        }
                        else save();
                    }
                    else { save(); System.Threading.Thread.Sleep(2500); }
                    s.PortWrite(cmdUtil.operational);
                    saving = false;
                    SaveStat.Text = parser.GetSetting("SaveStat", "text");
                    System.Threading.Thread.Sleep(500);
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    message();
                }
            }
            catch (Exception ex)
            {
                // Lowers saving again so that later GetReticle calls update the buttons normally,
                // restores the cursor, and shows the exception text instead of message().
                saving = false;
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        private void systemInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (timer1.Enabled) timer1.Enabled = false; 
                // Raises the public settings flag before opening Password. This is the same route
                // that programming, BPR and alignment take with program, bpr and align.
                settings = true;
                pass = new Password(this, s, parser);
                pass.BringToFront();
                pass.Show();
            }
            catch 
            {
                message(); 
            } 
        }
        private void bPRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs an open port. Unlike most launchers, an exception here shows its own text
                // rather than message().
                if (s.IsPortOpened())
                {
                    if (timer1.Enabled) timer1.Stop(); 
                    bpr = true;
                    pass = new Password(this, s, parser);
                    pass.BringToFront(); 
                    pass.Show(); 
                }
                else message();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void imageAlignmentStripMenu_Click(object sender, EventArgs e)
        {
            try
            {
                align = true;
                pass = new Password(this, s, parser);
                pass.BringToFront();
                pass.Show();
                // Here timer1 is stopped after Password is shown, not before. Both steps run in
                // one UI-thread handler, so no tick can run between them.
                if (timer1.Enabled) timer1.Enabled = false; 
            }
            catch 
            {
                message(); 
            }
        }

        /// <summary>
        /// Palette handlers send setPalete with a palette code: WhiteHot 0, BlackHot 1, Ironbow 2,
        /// Rainbow 3, Isoterm 4 and RedHot 5. GetPolarity maps these same codes back to the
        /// buttons. WhiteHot, BlackHot and RedHot also send a second dedicated command right after;
        /// the other three send only setPalete.
        /// </summary>
        private void WhiteHot_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (WhiteHot.Checked)
                {
                    if (drCskip) { return; }
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setPalete, 0x0)));
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setWhiteHot));
                }
            });
        }

        private void BlackHot_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (BlackHot.Checked)
                {
                    if (drCskip) { return; }
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setPalete, 0x1)));
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setBlackHot));
                }
            });
        }
        private void RedHotRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (RedHotRadioButton.Checked)
                {
                    if (drCskip) { return; }
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setPalete, 0x5)));
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setRedHot));
                }
            });
        }

        /// <summary>
        /// Ironbow, Isoterm and Rainbow start disabled in the designer. CheckDeviceType enables
        /// them only for some of modules 39 to 41, so these handlers fire only after such a device
        /// was detected.
        /// </summary>
        private void IronbowRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
            if (IronbowRadioButton.Checked)
            {
                if (!drCskip)
                {
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setPalete, 0x2)));
                }
            }
            });
        }

        private void IsotermRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
            if (IsotermRadioButton.Checked)
            {
                if (!drCskip)
                {
                    s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setPalete, 0x4)));
                }
            }
            });
        }

        private void RainbowRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (RainbowRadioButton.Checked)
                {
                    if (!drCskip)
                    {
                        s.PortWrite(cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setPalete, 0x3)));
                    }
                }
            });
        }
    }
}
