using Norrano.SkinColor;

namespace BiosSetupConsole
{
    /// <summary>
    /// Handler signature for app theme changes, with the new theme.
    /// </summary>
    public delegate void AppThemeChangedEventHandler(AppThemeTypes newAppTheme);
}
