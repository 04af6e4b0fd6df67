/*
 * Code-behind whose constructor only loads the XAML-defined layout through InitializeComponent,
 * adding no logic or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
namespace BiosSetupConsole.Features
{
    /// <summary>
    /// Interaction logic for LanguageUserControl.xaml
    /// </summary>
    public partial class LanguageUserControl : UserControl
    {
        public LanguageUserControl()
        {
            InitializeComponent();
        }
    }
}
