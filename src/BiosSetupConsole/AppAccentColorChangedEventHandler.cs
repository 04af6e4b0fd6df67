using Norrano.SkinColor;

namespace BiosSetupConsole
{
    /// <summary>
    /// Handler signature for accent colour changes, with the new colour.
    /// </summary>
    public delegate void AppAccentColorChangedEventHandler(GuiAccentColors newAccentColor);
}
