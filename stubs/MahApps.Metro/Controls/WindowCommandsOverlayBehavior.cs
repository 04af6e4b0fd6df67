// Stand-in for MahApps.Metro's WindowCommandsOverlayBehavior (MahApps.Metro 1.x is not served by the
// package registry): only the value BiosSetupConsole sets.
namespace MahApps.Metro.Controls
{
    public enum WindowCommandsOverlayBehavior
    {
        Never = 0
    }
}
