/*
 * Declares a four-value state enumeration, numbered zero to three.
 */
namespace ThermalGUI.XCore
{
    public enum StateMachine
    {
        ActiveState,
        Erasing,
        Flashing,
        IsCheckSum
    }
}
