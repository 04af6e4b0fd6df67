// Stand-in for MahApps.Metro's Accent (MahApps.Metro 1.x is not served by the package registry):
// a named colour set, loaded from Styles/Accents/<Name>.xaml of this assembly.
using System;
using System.Windows;

namespace MahApps.Metro
{
    public class Accent
    {
        public Accent(string name, Uri resourceAddress)
        {
            this.Name = name;
            this.Resources = new ResourceDictionary { Source = resourceAddress };
        }

        public string Name { get; private set; }

        public ResourceDictionary Resources { get; private set; }
    }
}
