using BiosSetupConsole.Features.Common;
using Firmware;
using Norrano.Bios.SetupControlEnvironment.GlobalVariables.BootOption;
using Norrano.MultiLanguage;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BiosSetupConsole.Features
{
    /// <summary>
    /// Interaction logic for MainSetupUserControl.xaml
    /// </summary>
    public partial class MainSetupUserControl : UserControl
    {
        /// <summary>
        /// Shown by element name; the first boot option's description.
        /// </summary>
        public static readonly DependencyProperty FirstBootOptionPriorityProperty =
            DependencyProperty.Register("FirstBootOptionPriority", typeof(string), typeof(MainSetupUserControl), new UIPropertyMetadata(string.Empty));

        private string m_appLanguage = null;

        public string FirstBootOptionPriority
        {
            get { return (string)GetValue(FirstBootOptionPriorityProperty); }
            set { SetValue(FirstBootOptionPriorityProperty, value); }
        }

        /// <summary>
        /// The machine's boot load options in boot order, read from the firmware when the page is
        /// created.
        /// </summary>
        public List<BootLoadOption> BootOptionPriorities { get; private set; }

        /// <summary>
        /// Setting it loads the page's texts in that language, or in English when the program
        /// lacks it.
        /// </summary>
        public string AppLanguage
        {
            get { return m_appLanguage; }
            set
            {
                m_appLanguage = value;

                new MultiLanguageResource(this, "languageXmlDataProvider", "BiosSetupConsole.xml").LoadResource(value, true);
            }
        }

        public event BootOptionPriorityButtonClickedEventHandler BootOptionPriorityButtonClicked;

        public MainSetupUserControl()
        {
            InitializeComponent();

            BootOptionPriorities = BootLoadOptionReader.Read(new FirmwareVariables());

            if (BootOptionPriorities.Count > 0)
            {
                FirstBootOptionPriority = BootOptionPriorities[0].Description;
            }
        }

        protected void OnBootOptionPriorityButtonClicked(BootOptionPriorityButtonClickedEventArgs e)
        {
            if (BootOptionPriorityButtonClicked != null)
                BootOptionPriorityButtonClicked(this, e);
        }

        private void bootOptionPriorityButton_Click(object sender, RoutedEventArgs e)
        {
            OnBootOptionPriorityButtonClicked(new BootOptionPriorityButtonClickedEventArgs());
        }
    }
}
