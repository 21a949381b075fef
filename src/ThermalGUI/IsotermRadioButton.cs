/*
 * Declares the four extra palette buttons. The designer disables them, and CheckDeviceType enables
 * some of them for modules 39 to 41.
 */
using System.Windows.Forms;

namespace ThermalGUI
{
    public partial class ThermalGUI : System.Windows.Forms.Form
    {
        private RadioButton RedHotRadioButton;
        private RadioButton IronbowRadioButton;
        private RadioButton IsotermRadioButton;
        private RadioButton RainbowRadioButton;

    }
}
