/*
 * GuiSkinInfo matches these names without regard to case; Light is its fallback.
 */
namespace Norrano.SkinColor
{
    public enum AppThemeTypes
    {
        Light,

        Dark
    }
}
