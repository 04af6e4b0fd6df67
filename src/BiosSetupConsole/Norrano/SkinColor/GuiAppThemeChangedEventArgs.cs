/*
 * Carries the theme GuiSkinInfo parsed from the changed AppTheme value, Light when missing or
 * unknown.
 */
using System;

namespace Norrano.SkinColor
{
    public class GuiAppThemeChangedEventArgs : EventArgs
    {
        public GuiAppThemeChangedEventArgs(AppThemeTypes appTheme)
        {
            this.AppTheme = appTheme;
        }

        public AppThemeTypes AppTheme { get; private set; }
    }
}
