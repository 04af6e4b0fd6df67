// Stand-in for MahApps.Metro's AppTheme (MahApps.Metro 1.x is not served by the package registry):
// a named light or dark base theme, loaded from Styles/Themes/<Name>.xaml of this assembly.
using System;
using System.Windows;

namespace MahApps.Metro
{
    public class AppTheme
    {
        public AppTheme(string name, Uri resourceAddress)
        {
            this.Name = name;
            this.Resources = new ResourceDictionary { Source = resourceAddress };
        }

        public string Name { get; private set; }

        public ResourceDictionary Resources { get; private set; }
    }
}
