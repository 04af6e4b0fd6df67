// Stand-in for MahApps.Metro's MetroWindow (MahApps.Metro 1.x is not served by the package registry):
// a plain Window whose colours follow the app theme and accent that ThemeManager merges.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public MetroWindow()
        {
            this.SetResourceReference(BackgroundProperty, "WindowBackgroundBrush");
            this.SetResourceReference(ForegroundProperty, "WindowForegroundBrush");
            this.SetResourceReference(BorderBrushProperty, "AccentColorBrush");
            this.BorderThickness = new Thickness(1);
        }

        public WindowCommandsOverlayBehavior RightWindowCommandsOverlayBehavior { get; set; }

        public WindowCommandsOverlayBehavior WindowButtonCommandsOverlayBehavior { get; set; }
    }
}
