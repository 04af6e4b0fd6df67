/*
 * Chooses a window glow brush by motherboard product type: three branded types use the window's
 * accent resource, and everything else gets a fixed dark gray.
 */
using SkinColor = Norrano.SkinColor;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace BiosSetupConsole.Themes
{
    class AppColorThemeFinder
    {
        public static Brush FindWindowGlowBrush(FrameworkElement windowObject, SkinColor.MotherboardProductTypes newMotherboardProductType, bool bOnlyFindStandard = true)
        {
            Brush targetBrush = null;

            switch (newMotherboardProductType)
            {
                case SkinColor.MotherboardProductTypes.ProductTypeRog:
                case SkinColor.MotherboardProductTypes.ProductTypeTuf:
                case SkinColor.MotherboardProductTypes.ProductTypeViper:
                    // TryFindResource returns null instead of throwing when the key is missing, so
                    // the result can be null.
                    targetBrush = (Brush)windowObject.TryFindResource("AccentColorBrush");
                    break;
                case SkinColor.MotherboardProductTypes.ProductTypeStandard:
                default:
                    // Standard and any unlisted value get a new opaque gray brush on each call.
                    targetBrush = new SolidColorBrush(Color.FromArgb(255, 48, 48, 48));
                    break;
            }

            return targetBrush;
        }
    }
}
