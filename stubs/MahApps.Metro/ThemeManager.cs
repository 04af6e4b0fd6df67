// Stand-in for MahApps.Metro's ThemeManager (MahApps.Metro 1.x is not served by the package registry):
// finds the accent and app theme that an application merges and swaps them for others.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MahApps.Metro
{
    public static class ThemeManager
    {
        private const string StylesAddress = "pack://application:,,,/MahApps.Metro;component/Styles/";

        private static readonly Accent[] s_accents = new[] { "Blue", "Green", "Orange", "Red" }
            .Select(name => new Accent(name, new Uri(StylesAddress + "Accents/" + name + ".xaml")))
            .ToArray();

        private static readonly AppTheme[] s_appThemes = new[] { "Light", "Dark" }
            .Select(name => new AppTheme(name, new Uri(StylesAddress + "Themes/" + name + ".xaml")))
            .ToArray();

        public static IEnumerable<Accent> Accents
        {
            get { return s_accents; }
        }

        public static Accent GetAccent(string accentName)
        {
            return s_accents.FirstOrDefault(accent => string.Equals(accent.Name, accentName, StringComparison.OrdinalIgnoreCase));
        }

        public static AppTheme GetAppTheme(string appThemeName)
        {
            return s_appThemes.FirstOrDefault(theme => string.Equals(theme.Name, appThemeName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The app theme and accent whose dictionaries the application merges, or null when it
        /// lacks either.
        /// </summary>
        public static Tuple<AppTheme, Accent> DetectAppStyle(Application app)
        {
            AppTheme appTheme = null;
            Accent accent = null;

            foreach (ResourceDictionary dictionary in app.Resources.MergedDictionaries)
            {
                appTheme = s_appThemes.FirstOrDefault(theme => theme.Resources.Source == dictionary.Source) ?? appTheme;
                accent = s_accents.FirstOrDefault(known => known.Resources.Source == dictionary.Source) ?? accent;
            }

            return (appTheme != null && accent != null) ? Tuple.Create(appTheme, accent) : null;
        }

        /// <summary>
        /// Puts the given accent and app theme where the application merges its current ones.
        /// </summary>
        public static void ChangeAppStyle(Application app, Accent newAccent, AppTheme newAppTheme)
        {
            IList<ResourceDictionary> merged = app.Resources.MergedDictionaries;

            for (int i = 0; i < merged.Count; i++)
            {
                Uri source = merged[i].Source;

                if (s_accents.Any(accent => accent.Resources.Source == source) && merged[i] != newAccent.Resources)
                {
                    merged[i] = newAccent.Resources;
                }
                else if (s_appThemes.Any(theme => theme.Resources.Source == source) && merged[i] != newAppTheme.Resources)
                {
                    merged[i] = newAppTheme.Resources;
                }
            }
        }
    }
}
