/*
 * Same four names as ThemeManager's accents; GuiSkinInfo falls back to Blue.
 */
namespace Norrano.SkinColor
{
    public enum GuiAccentColors
    {
        Blue,

        Green,

        Orange,

        Red
    }
}
