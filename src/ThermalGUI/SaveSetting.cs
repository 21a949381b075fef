/*
 * Shared helpers for two INI-localised message boxes and the parameter-save command.
 */
using System.Windows.Forms;

namespace ThermalGUI
{
    public partial class ThermalGUI : Form
    {
        /// <summary>
        /// Generic error box used by most launchers when the port is closed or an exception occurs.
        /// It also stores its text in mes4.
        /// </summary>
        public void message()
        {
            mes4 = parser.GetSetting("MessageWord4", "text");
            string Wrn = parser.GetSetting("MessageWord3", "text");
            MessageBox.Show(mes4, Wrn, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        private void message1()
        {
            try
            {
                string Wrn = parser.GetSetting("MessageWord16", "text");
                string Wr = parser.GetSetting("MessageWord15", "text");
                MessageBox.Show(Wr, Wrn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch
            {
                // Shown when reading the INI texts throws, so some message always appears.
                MessageBox.Show("Power on device and restart software!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void save()
        {
            // Sends saveParameters as stored. The save handler wraps it between maintenance and
            // operational commands.
            s.PortWrite(cmdUtil.saveParameters);
        }
    }
}
