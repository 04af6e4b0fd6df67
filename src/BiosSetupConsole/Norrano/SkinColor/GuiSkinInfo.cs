using System;

namespace Norrano.SkinColor
{
    /// <summary>
    /// The skin that another program sets for the machine: the string values AccentColor and
    /// AppTheme of HKEY_CURRENT_USER\Software\Norrano\SkinColor. The events are raised on a timer
    /// thread.
    /// </summary>
    public sealed class GuiSkinInfo : IDisposable
    {
        private const string AccentColorValueName = "AccentColor";

        private const string AppThemeValueName = "AppTheme";

        private readonly RegistryValueWatcher m_watcher;

        public event EventHandler<GuiAccentColorChangedEventArgs> GuiAccentColorChanged;

        public event EventHandler<GuiAppThemeChangedEventArgs> GuiAppThemeChanged;

        public GuiSkinInfo()
        {
            this.m_watcher = new RegistryValueWatcher(@"Software\Norrano\SkinColor", this.HandleValueChanged, AccentColorValueName, AppThemeValueName);
        }

        /// <summary>
        /// A missing or unknown colour gives Blue.
        /// </summary>
        public void GetColor(out GuiAccentColors pAccentColor)
        {
            pAccentColor = ParseName(this.m_watcher.Read(AccentColorValueName), GuiAccentColors.Blue);
        }

        /// <summary>
        /// A missing or unknown theme gives Light.
        /// </summary>
        public void GetAppTheme(out AppThemeTypes pAppTheme)
        {
            pAppTheme = ParseName(this.m_watcher.Read(AppThemeValueName), AppThemeTypes.Light);
        }

        public void Dispose()
        {
            this.m_watcher.Dispose();
        }

        /// <summary>
        /// Only the enum's names count, without regard to case; numbers are unknown.
        /// </summary>
        private static T ParseName<T>(string value, T defaultValue)
        {
            foreach (T candidate in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(candidate.ToString(), value, StringComparison.OrdinalIgnoreCase))
                {
                    return candidate;
                }
            }

            return defaultValue;
        }

        private void HandleValueChanged(string valueName, string value)
        {
            if (valueName == AccentColorValueName)
            {
                if (this.GuiAccentColorChanged != null)
                    this.GuiAccentColorChanged(this, new GuiAccentColorChangedEventArgs(ParseName(value, GuiAccentColors.Blue)));
            }
            else if (this.GuiAppThemeChanged != null)
            {
                this.GuiAppThemeChanged(this, new GuiAppThemeChangedEventArgs(ParseName(value, AppThemeTypes.Light)));
            }
        }
    }
}
