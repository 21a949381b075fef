/// <summary>
/// Enumerates five cursor color modes, three blinking and two solid.
/// </summary>
internal enum CursorColor
{
    BlinkBlackTransp,
    BlinkWhiteTransp,
    BlinkBlackWhite,
    White,
    Black
}
