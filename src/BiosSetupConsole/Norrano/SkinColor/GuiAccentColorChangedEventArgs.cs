/*
 * Carries the accent colour GuiSkinInfo parsed from the changed registry value, Blue when missing
 * or unknown.
 */
using System;

namespace Norrano.SkinColor
{
    public class GuiAccentColorChangedEventArgs : EventArgs
    {
        public GuiAccentColorChangedEventArgs(GuiAccentColors accentColor)
        {
            this.AccentColor = accentColor;
        }

        public GuiAccentColors AccentColor { get; private set; }
    }
}
