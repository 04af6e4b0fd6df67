/*
 * Starts the application, calling WpfSingleInstance.Make before base.OnStartup so it runs ahead of
 * the default startup handling and Startup event.
 */
using Norrano.Shell;
using System.Windows;

namespace BiosSetupConsole
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            WpfSingleInstance.Make();
            base.OnStartup(e);
        }
    }
}
