/*
 * Finds the camera on a serial port, reads its status once to set the controls to the device
 * state, and then keeps polling it from timer1. Com opens a named or enumerated port and calls
 * CheckDeviceType to learn the module. It then calls Communication, which decodes the status byte
 * into zoom, reticle, polarity and NUC state and checks the matching buttons through
 * Control_Invoke. Replies are read from s.DataBytes into the shared comb field, with the value
 * byte taken at index Length − 2. drCskip is raised while buttons are set from device data so that
 * their handlers do not write back. StatusTimering repeats a lighter check on every tick.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace ThermalGUI
{
    public partial class ThermalGUI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Wraps drSkip. While it is true, the palette, zoom, reticle and checked-direction
        /// handlers skip their device writes. Communication and StatusTimering raise it during
        /// their updates and clear it at the end.
        /// </summary>
        public bool drCskip
        {
            get { return drSkip; }
            set
            {
                drSkip = value;
            }
        }
        bool drSkip = false;
        /// <summary>
        /// With nameCom set, only that port is opened and probed. Otherwise every port from
        /// SerialPort.GetPortNames is tried in order, and the loop stops at the first one whose
        /// device-type and status replies both pass. Exceptions are swallowed per port, so a busy
        /// or absent port just moves the loop on. Either way timer1 is started at the end, even if
        /// no device answered, so the poll keeps retrying the last port assigned to s.Port.
        /// </summary>
        public void Com()
        {
            bool Stop = false;

            if (nameCom != null)
            {
                s.Port = nameCom;
                s.PortOpen(nameCom);
                // Gives the named port 100 ms before the first command. The enumerated loop has no
                // such pause.
                System.Threading.Thread.Sleep(100);
                if (CheckDeviceType())
                    Stop = Communication();
            }
            else
            {
                ports = SerialPort.GetPortNames();
                foreach (string port in ports)
                {
                    stsStaT.Text = parser.GetSetting("Wait", "text");
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(() => stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon));
                    else stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon;
                    s.Port = port;
                    try
                    {
                        s.PortOpen(s.Port);
                        bool check = CheckDeviceType();
                        if (check)
                            Stop = Communication();
                        if (Stop)
                            break;
                    }
                    catch
                    {
                    }
                }
            }
            if (!timer1.Enabled) { timer1.Enabled = true; timer1.Start(); }
        }

        /// <summary>
        /// Checks the given button on the UI thread, marshalling through the control when called
        /// from a task. Invoke waits, and setting Checked raises the button's CheckedChanged
        /// handler synchronously, which is why callers raise drCskip first. The CheckBox overload
        /// below does the same.
        /// </summary>
        private void Control_Invoke(RadioButton control)
        {
            if (InvokeRequired)
                control.Invoke(new MethodInvoker(() =>
                {
                    control.Checked = true;
                }));
            else
                control.Checked = true;
        }

        private void Control_Invoke(CheckBox control)

        {
            if (InvokeRequired)
                control.Invoke(new MethodInvoker(() =>
                {
                    control.Checked = true;
                }));
            else
                control.Checked = true;
        }

        /// <summary>
        /// Returns true when the status reply has at least two bytes. Otherwise it closes the port
        /// and returns false, which lets Com move on to the next port.
        /// </summary>
        private bool Communication()
        {
            s.PortWrite(cmdUtil.statusRequest);
            System.Threading.Thread.Sleep(250);
            comb = s.DataBytes;
            SaveStat.Text = BitConverter.ToString(s.DataBytes);

            if (comb.Length > 1)
            {
                // A zero status byte is accepted, but it leaves every control as it was.
                if (comb[comb.Length - 2] != 0)
                {
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(() =>
                        {
                            stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_On;
                        }));
                    else
                        stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_On;
                    stsStaT.Text = s.Port + ": 57600,8,N,1";

                    byte status = comb[comb.Length - 2];
                    // Setting bit 7 makes Convert.ToString yield exactly eight binary digits, so
                    // bin[lenn - k] is bit k-1 of the status byte. Example: status 0x15 becomes
                    // 0x95, giving bin "10010101". Bit 2 ('1') sets retOn, bit 4 ('1') picks x4,
                    // bit 3 ('0') goes to nucON, and bit 1 ('0') is the polarity bit used for
                    // module 8.
                    status |= 0x80;
                    string bin = Convert.ToString(status, 2);
                    int lenn = bin.Length;
                    drCskip = true;
                    char Zoom;
                    char nuc;
                    char zo = bin[lenn - 3];
                    switch (zo)
                    {
                        case '1':
                            retOn = '1';
                            break;
                        case '0':
                            // With bit 2 clear, the reticle group and its menu item are hidden.
                            // retOn is not reset to '0' here, so an earlier '1' survives.
                            Invoke(new MethodInvoker(() => groupBox7.Visible = false));
                            toolStripMenuItem2.Visible = false;
                            break; 
                    }
                    drCskip = true;
                    Zoom = bin[lenn - 5];
                    nuc = bin[lenn - 6];
                    // Bit 4 set selects x4. With bit 4 clear, bit 5 set selects x2, and both bits
                    // clear select x1.
                    switch (Zoom)
                    {
                        case '0':
                            switch (nuc)
                            {
                                case '1':
                                    Control_Invoke(ZoomX2);
                                    break;
                                case '0':
                                    Control_Invoke(ZoomX1);
                                    break;
                            }

                            break;
                        case '1':
                            Control_Invoke(ZoomX4);
                            break;
                    }

                    nucON = bin[lenn - 4];
                    // Modules 33, 40 and 41 with retOn '1' poll getReticleType up to 10 times, 300
                    // ms apart, until a reply of two or more bytes arrives. comb is emptied first
                    // so that an old reply cannot end the loop before the first request.
                    if ((module == 33 || module == 40 || module == 41) && retOn == '1')
                    {
                        drCskip = true;
                        comb = new byte[0];
                        System.Threading.Thread.Sleep(100);
                        for (var i = 0; (comb == null || comb.Length < 2) && i < 10; i++)
                        {
                            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getReticleType));
                            System.Threading.Thread.Sleep(300);
                            comb = s.DataBytes;
                        }
                        if (comb != null && comb.Length > 1)
                        switch (comb[comb.Length - 2])
                        {
                            case 0:
                                Control_Invoke(Reticle_1);
                                break;
                            case 1:
                                Control_Invoke(Reticle_2);
                                break;
                            case 2:
                                Control_Invoke(Reticle_3);
                                break;
                            case 3:
                                Control_Invoke(Reticle_4);
                                break;
                            case 255:
                                Control_Invoke(Cross);
                                break;
                        }
                    }
                    else if (module == 7)
                    {
                        // Module 7 sends statusRequestOpg and only keeps the reply in comb; no
                        // control is changed from it.
                        s.PortWrite(cmdUtil.statusRequestOpg);
                        System.Threading.Thread.Sleep(250);
                        comb = s.DataBytes;
                        if (comb != null && comb.Length > 2)
                        {
                            drCskip = true;
                        }
                    }
                    else if (module == 39 || module == 40 || module == 41) GetPolarity();
                    else if (module != 7 && module != 8)
                    {
                        // Any module other than 7 and 8 that reaches this branch reads the reticle
                        // with GetReticle, but only when retOn is '1'.
                        if (retOn == '1')
                        {
                            drCskip = true;
                            GetReticle();
                        }
                    }
                    else
                    {
                        // Only module 8 reaches this branch. Status bit 1 set checks WhiteHot, and
                        // clear checks BlackHot.
                        char Polarity = bin[lenn - 2];
                        switch (Polarity)
                        {
                            case '1':
                                Control_Invoke(WhiteHot);
                                break;
                            case '0':
                                Control_Invoke(BlackHot);
                                break;
                        }
                    }
                }
                // Reached for any reply of two or more bytes, so drCskip is cleared before every
                // true return.
                drCskip = false;
                return true;
            }
            else
            {
                s.PortClose();
                drCskip = false;
                return false;
            }
        }
        /// <summary>
        /// Reads the palette code from the reply and checks the matching button. Codes outside 0 to
        /// 5, a short reply, or any exception leave the buttons untouched.
        /// </summary>
        private void GetPolarity()
        {
            try
            {
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getPolarity));
                s.WaitForBytes(50); 
                if (s.DataBytes.Length > 1)
                {
                    switch (s.DataBytes[s.DataBytes.Length - 2])
                    {
                        case 0:
                            Control_Invoke(WhiteHot);
                            break;
                        case 1:

                            Control_Invoke(BlackHot);
                            break;
                        case 2:
                            Control_Invoke(IronbowRadioButton);
                            break;
                        case 3:

                            Control_Invoke(RainbowRadioButton);
                            break;
                        case 4:

                            Control_Invoke(IsotermRadioButton);
                            break;
                        case 5:

                            Control_Invoke(RedHotRadioButton);
                            break;
                    }
                }
            } catch { } 
        }

        /// <summary>
        /// Runs once per timer1 tick (2000 ms in the designer) on a pool task. It re-probes the
        /// device type, refreshes the bridge label from s.NotBridged, and then sends statusRequest
        /// and reads the reply after WaitForBytes(500).
        /// </summary>
        public void StatusTimering()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    bool check = CheckDeviceType();
                    UpdateBridgeStatus(s.NotBridged);
                    if (check)
                    {
                        s.PortWrite(cmdUtil.statusRequest);
                        s.WaitForBytes(500);
                        comb = s.DataBytes;
                        // A reply that is empty, or whose first byte is not 0xE6, is shown as not
                        // connected. A null reply changes nothing.
                        if(comb != null)
                        if (comb.Length == 0 || comb[0] != 0xE6)
                        {
                            Invoke(new MethodInvoker(() => stsStaT.Text = parser.GetSetting("Wait", "text")));
                                if (!InvokeRequired)
                                {
                                    stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon;
                                }
                                else
                                {
                                    Invoke(new MethodInvoker(() => stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon));
                                }
                            drCskip = false;
                        }
                        else
                        {
                            drCskip = true;
                            if (!InvokeRequired)
                            {
                                stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_On;
                            }
                            else
                            {
                                Invoke(new MethodInvoker(() => stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_On));
                            }
                            Invoke(new MethodInvoker(() => stsStaT.Text = s.Port + ": 57600,8,N,1"));
                            // Uses the same bit trick as Communication: OR with 0x80 gives eight
                            // digits, so index ld - 3 is status bit 2. A set bit raises retOn, and
                            // a clear bit leaves it as before.
                            string b = Convert.ToString((comb[comb.Length - 2] | 0x80), 2);
                            int ld = b.Length;
                            char zo = b[ld - 3];
                            switch (zo)
                            {
                                case '0':
                                    break;
                                case '1':
                                    retOn = '1';
                                    break;
                            }

                            drCskip = false;
                        }
                        
                    }
                }
                catch
                {
                    // Any exception, including one from CheckDeviceType, shows the not-connected
                    // state and clears drCskip.
                    Invoke(new MethodInvoker(() => stsStaT.Text = parser.GetSetting("Wait", "text")));
                    if (!InvokeRequired)
                    {
                        stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon;
                    }
                    else
                    {
                        Invoke(new MethodInvoker(() => stsStaT.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon));
                    }
                    drCskip = false;
                }
            });
        }

        /// <summary>
        /// notBridged true shows the on icon with the NotBridged text; false shows the off icon
        /// with the Bridged text. Errors are ignored, so a failed label update cannot abort the
        /// poll.
        /// </summary>
        private void UpdateBridgeStatus(bool notBridged)
        {
            try
            {
                if (notBridged)
                {
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(() => { BridgeToolStrip.Image = global::ThermalGUI.Properties.Resources.Button_Turn_On; }));
                    else BridgeToolStrip.Image = global::ThermalGUI.Properties.Resources.Button_Turn_On;
                    Invoke(new MethodInvoker(() => BridgeToolStrip.Text = parser.GetSetting("NotBridged", "text"))); 
                }
                else
                {
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(() => { BridgeToolStrip.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon; }));
                    else BridgeToolStrip.Image = global::ThermalGUI.Properties.Resources.Button_Turn_Off_icon;
                    Invoke(new MethodInvoker(() => BridgeToolStrip.Text = parser.GetSetting("Bridged", "text"))); 
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs on the UI thread. StatusTimering hands its work to a task, so the tick itself
        /// returns without waiting for the poll.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            StatusTimering();
            Debug.Write("tick");
        }

        /// <summary>
        /// Sends maintenance and then savingOff, the latter passed through CheckSum rather than
        /// CheckSumD.
        /// </summary>
        private void SavingOff()
        {
            s.PortWrite(cmdUtil.maintenance);
            s.PortWrite(cmdUtil.CheckSum(cmdUtil.savingOff));
        }
        /// <summary>
        /// Makes a single reticle read after WaitForBytes(10). While saving is set, any recognised
        /// code (0 to 3 or 255) sends SavingOff instead of checking a button. Unrecognised codes or
        /// a short reply do nothing.
        /// </summary>
        private void GetReticle()
        {
            s.PortWrite(cmdUtil.CheckSumD(cmdUtil.getReticleType));
            s.WaitForBytes(10);
            comb = s.DataBytes;
            if (comb != null && comb.Length > 1)
            {
                switch (comb[comb.Length - 2])
                {
                    case 0:
                        if (saving)
                        {
                            SavingOff();
                        }
                        else Control_Invoke(Reticle_1);
                        break;
                    case 1:
                        if (saving)
                        {
                            SavingOff();
                        }
                        else Control_Invoke(Reticle_2);
                        break;
                    case 2:
                        if (saving)
                        {
                            SavingOff();
                        }
                        else Control_Invoke(Reticle_3);
                        break;
                    case 3:
                        if (saving)
                        {
                            SavingOff();
                        }
                        else Control_Invoke(Reticle_4);
                        break;
                    case 255:
                        if (saving)
                        {
                            SavingOff();
                        }
                        else Control_Invoke(Cross);
                        break;
                }
            }
        }
    }


}
