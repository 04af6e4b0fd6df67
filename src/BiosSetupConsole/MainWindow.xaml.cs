/*
 * Runs the setup console's main window, which shows one page at a time in displayPageGrid and
 * keeps its accent color, base theme and language in step with external managers. The constructor
 * stores default color and theme values before it reads the skin manager, because each Change
 * method skips work when the requested value equals the stored one. Pages are created once and
 * reused: the main setup page opens the boot priority page, and that page's back button returns a
 * copy of the edited boot list. Manager events are marshalled onto the window's dispatcher, and
 * both managers are disposed when the dispatcher shuts down.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using MahApps.Metro;
using MahApps.Metro.Controls;

using BiosSetupConsole.Features;
using Norrano.Bios.SetupControlEnvironment.GlobalVariables.BootOption;
using Norrano.Diagnostics;
using Norrano.MultiLanguage;
using Norrano.Resources.BiosSetup;
using Norrano.Shell;
using Norrano.SkinColor;


namespace BiosSetupConsole
{
    /// <summary>
    /// Identifies a page the window can show; LoadUserControl ignores Unknown and builds a page
    /// only for MainSetup.
    /// </summary>
    public enum AppPageFeatures
    {
        Unknown = 0,

        MainSetup = 1,

        PlatformLanguage = 2,

        BootPriority = 3
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        #region	Private fields

        /// <summary>
        /// Language manager created once by InitLanguageResource; it supplies the current language
        /// code, raises language changes and is disposed at dispatcher shutdown.
        /// </summary>
        private MultiLanguagePath m_cultureMgr = null;

        /// <summary>
        /// Skin manager created once by InitAccentColorChangedEventHandler; it reports the current
        /// accent color and base theme, raises their change events and is disposed at dispatcher
        /// shutdown.
        /// </summary>
        private GuiSkinInfo m_themeMgr = null;

        /// <summary>
        /// Main setup page, created on first use and then reused, so its boot list and language
        /// survive a trip to the boot priority page and back.
        /// </summary>
        private MainSetupUserControl m_mainSetupPanel = null;

        /// <summary>
        /// Boot priority page, created on first use with its back handler attached once; its list
        /// is refilled with copies each time it is shown.
        /// </summary>
        private BootPriorityUserControl m_bootPriorityPanel = null;

        #endregion


        #region	Public properties

        /// <summary>
        /// Set by the first Loaded event so the startup steps never run twice.
        /// </summary>
        public bool HasLoaded { get; protected set; }

        /// <summary>
        /// Compared by LoadUserControl to skip loading the page that is already selected; starts as
        /// Unknown.
        /// </summary>
        public AppPageFeatures SelectedAppPageFeature { get; set; }

        /// <summary>
        /// Accent color and, below, base theme currently applied; the Change methods and change
        /// handlers return early when the requested value equals the stored one.
        /// </summary>
        public GuiAccentColors AccentColor { get; set; }

        public AppThemeTypes AppTheme { get; set; }

        #endregion


        #region Constructors
        public MainWindow()
        {
            this.InitializeComponent();

            this.HasLoaded = false;

            this.SelectedAppPageFeature = AppPageFeatures.Unknown;

            // These defaults must be set before InitGuiResource, because ChangeSkin and
            // ChangeAppTheme compare against them: with Blue and Light stored, a manager that also
            // reports Blue and Light causes no MahApps style change at all.
            this.AccentColor = GuiAccentColors.Blue;

            this.AppTheme = AppThemeTypes.Light;

            this.RightWindowCommandsOverlayBehavior = WindowCommandsOverlayBehavior.Never;

            this.WindowButtonCommandsOverlayBehavior = WindowCommandsOverlayBehavior.Never;

            // Attaches the window and dispatcher handlers before the managers are created below,
            // so the shutdown handler is in place to dispose them.
            this.InitEventHandlers();

            this.ShowInTaskbar = false;

            this.InitGuiResource();

            // Creates the language manager and, unless the current language is eng, loads the
            // translated text resources into the window.
            this.InitLanguageResource();
        }
        #endregion

        #region	Private methods
        /// <summary>
        /// Subscribes the window lifecycle handlers and the dispatcher shutdown handler; called
        /// once from the constructor, so each handler is attached a single time.
        /// </summary>
        private void InitEventHandlers()
        {
            this.Loaded += MainWindow_Loaded;
            this.Unloaded += MainWindow_Unloaded;
            this.Closing += MainWindow_Closing;
            this.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }
        /// <summary>
        /// Reads the skin manager's accent color and theme, then applies icon, accent and theme.
        /// Because AccentColor already holds Blue, ChangeSkin(Blue) returns before calling
        /// ResourcesManager, so the Blue branch applies the Blue image resources directly; for
        /// Green, ChangeSkin itself applies both the accent and the Green images.
        /// </summary>
        private void InitGuiResource()
        {
            GuiAccentColors accentColor;
            AppThemeTypes appTheme;

            this.InitAccentColorChangedEventHandler(out accentColor, out appTheme);

            this.ChangeWindowIcon(accentColor);

            this.ChangeSkin(accentColor);

            if (accentColor == GuiAccentColors.Blue)
            {
                this.ChangeImageResource(accentColor);
            }

            this.ChangeAppTheme(appTheme);
        }
        /// <summary>
        /// Runs the startup steps once: re-enables the taskbar button through the dispatcher queue
        /// and shows the main setup page.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this.HasLoaded)
            {
                this.HasLoaded = true;

                if (this.ShowInTaskbar == false)
                {
                    // BeginInvoke returns at once; ShowInTaskbar becomes true later, when the
                    // dispatcher reaches this item at Normal priority.
                    Application.Current.Dispatcher.BeginInvoke(
                                                    DispatcherPriority.Normal,
                                                    new Action(
                                                        delegate ()
                                                        {
                                                            this.ShowInTaskbar = true;
                                                        }
                                                    ));
                }

                LoadUserControl(AppPageFeatures.MainSetup);
            }
        }
        private void MainWindow_Unloaded(object sender, System.EventArgs e)
        {
            Console.WriteLine("MainWindow: Add extra code here");
        }
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            Console.WriteLine("MainWindow: Add extra code here");
        }
        /// <summary>
        /// Disposes the language and skin managers when the dispatcher shuts down; any exception is
        /// written to the console instead of propagating during shutdown.
        /// </summary>
        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            try
            {
                if (this.m_cultureMgr != null)
                {
                    this.m_cultureMgr.Dispose();
                }

                if (this.m_themeMgr != null)
                {
                    this.m_themeMgr.Dispose();
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
        /// <summary>
        /// Shows the page for the given feature. Unknown and the current SelectedAppPageFeature
        /// return without change; an exception from building the page is logged as an error and the
        /// grid is emptied, so no half-built page stays visible.
        /// </summary>
        private void LoadUserControl(AppPageFeatures newAppPageFeature)
        {
            FlowDirection userInterfaceFlowDirection = FlowDirection.LeftToRight;

            if (newAppPageFeature == AppPageFeatures.Unknown)
            {
                return;
            }

            if (newAppPageFeature == this.SelectedAppPageFeature)
            {
                return;
            }

            try
            {
                switch (newAppPageFeature)
                {
                    case AppPageFeatures.MainSetup:
                        this.LoadMainSetupUserControl(userInterfaceFlowDirection);
                        break;

                    default:
                        break;
                }
            }
            
            catch (Exception ex)
            {
                DebugConsole.WriteLine(ex, EventLogEntryType.Error);

                if (this.displayPageGrid.Children.Count > 0)
                {
                    this.displayPageGrid.Children.Clear();
                }
            }
        }
        /// <summary>
        /// Shows the reusable main setup page as the grid's only child. The boot priority button is
        /// subscribed only on first creation, so repeated calls do not stack handlers. AppLanguage
        /// is matched case-insensitively to the manager's code before hosting; exceptions go back
        /// to LoadUserControl.
        /// </summary>
        private void LoadMainSetupUserControl(FlowDirection userInterfaceFlowDirection)
        {
            try
            {
                if (this.m_mainSetupPanel == null)
                {
                    this.m_mainSetupPanel = new MainSetupUserControl();

                    this.m_mainSetupPanel.BootOptionPriorityButtonClicked += this.MainSetupPanel_BootOptionPriorityButtonClicked;
                }
                    
                if (this.m_mainSetupPanel.FlowDirection != userInterfaceFlowDirection)
                {
                    this.m_mainSetupPanel.FlowDirection = userInterfaceFlowDirection;
                }

                // The grid must hold a single page, since
                // HandleLanguageChanged4DisplayFeatureFrame only looks at the child at index 0.
                if (this.displayPageGrid.Children.Count > 0)
                {
                    this.displayPageGrid.Children.Clear();
                }

                if (this.m_cultureMgr != null)
                {
                    string languageCode;

                    this.m_cultureMgr.GetLanguage(out languageCode);

                    if (string.Compare(languageCode, this.m_mainSetupPanel.AppLanguage, true) != 0)
                    {
                        this.m_mainSetupPanel.AppLanguage = languageCode;
                    }
                }

                this.displayPageGrid.Children.Add(this.m_mainSetupPanel);
            }

            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Re-shows the existing main setup page on return from the boot priority page; if that
        /// page was never created, nothing changes. With bDataChanged true and a non-empty list,
        /// the boot list is replaced by field-by-field copies, so the pages never share option
        /// objects, and FirstBootOptionPriority takes the first entry's description; an empty list
        /// keeps the old one.
        /// </summary>
        private void LoadMainSetupUserControl(FlowDirection userInterfaceFlowDirection, bool bDataChanged, List<BootLoadOption> currentBootLoadOptions)
        {
            if (this.m_mainSetupPanel == null)
            {
                return;
            }

            try
            {
                if (this.m_mainSetupPanel.FlowDirection != userInterfaceFlowDirection)
                {
                    this.m_mainSetupPanel.FlowDirection = userInterfaceFlowDirection;
                }

                if (bDataChanged && (currentBootLoadOptions.Count > 0))
                {
                    if (this.m_mainSetupPanel.BootOptionPriorities.Count > 0)
                    {
                        this.m_mainSetupPanel.BootOptionPriorities.Clear();
                    }

                    foreach (BootLoadOption aBootLoadOption in currentBootLoadOptions)
                    {
                        this.m_mainSetupPanel.BootOptionPriorities.Add(
                            new BootLoadOption
                            {
                                Type = aBootLoadOption.Type,

                                SequenceNumber = aBootLoadOption.SequenceNumber,

                                GroupNumber = aBootLoadOption.GroupNumber,

                                Description = aBootLoadOption.Description
                            });
                    }

                    if (this.m_mainSetupPanel.BootOptionPriorities.Count > 0)
                    {
                        this.m_mainSetupPanel.FirstBootOptionPriority = this.m_mainSetupPanel.BootOptionPriorities[0].Description;
                    }
                }

                if (this.displayPageGrid.Children.Count > 0)
                {
                    this.displayPageGrid.Children.Clear();
                }

                this.displayPageGrid.Children.Add(this.m_mainSetupPanel);
            }

            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Opens the boot priority page with the main page's current boot list; a sender that is
        /// not a MainSetupUserControl is ignored. Errors are logged and the grid is emptied, as in
        /// LoadUserControl.
        /// </summary>
        private void MainSetupPanel_BootOptionPriorityButtonClicked(object sender, RoutedEventArgs e)
        {
            FlowDirection userInterfaceFlowDirection = FlowDirection.LeftToRight;

            MainSetupUserControl mainSetupUserControl = null;

            mainSetupUserControl = sender as MainSetupUserControl;

            if (mainSetupUserControl == null)
            {
                return;
            }

            try
            {
                this.LoadBootPriorityUserControl(userInterfaceFlowDirection, mainSetupUserControl.BootOptionPriorities);
            }

            catch (Exception ex)
            {
                DebugConsole.WriteLine(ex, EventLogEntryType.Error);

                if (this.displayPageGrid.Children.Count > 0)
                {
                    this.displayPageGrid.Children.Clear();
                }
            }
        }
        private void LoadLanguageUserControl(FlowDirection userInterfaceFlowDirection)
        {
            try
            {
                if (this.m_mainSetupPanel == null)
                {
                    this.m_mainSetupPanel = new MainSetupUserControl();
                }

                if (this.m_mainSetupPanel.FlowDirection != userInterfaceFlowDirection)
                {
                    this.m_mainSetupPanel.FlowDirection = userInterfaceFlowDirection;
                }

                if (this.displayPageGrid.Children.Count > 0)
                {
                    this.displayPageGrid.Children.Clear();
                }

                this.displayPageGrid.Children.Add(this.m_mainSetupPanel);
            }

            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the reusable boot priority page with a fresh copy of the given options. The back
        /// handler is attached only on first creation, and a null list becomes an empty
        /// ObservableCollection so Clear and Add have a target.
        /// </summary>
        private void LoadBootPriorityUserControl(FlowDirection userInterfaceFlowDirection, List<BootLoadOption> currentBootLoadOptions)
        {
            try
            {
                if (this.m_bootPriorityPanel == null)
                {
                    this.m_bootPriorityPanel = new BootPriorityUserControl();

                    this.m_bootPriorityPanel.BackButtonClicked += BootPriorityPanel_BackButtonClicked;

                    if (this.m_bootPriorityPanel.BootOptionPriorities == null)
                    {
                        this.m_bootPriorityPanel.BootOptionPriorities = new ObservableCollection<BootLoadOption>();
                    }
                }
                    
                // Clearing and refilling in place keeps bindings to the existing
                // ObservableCollection working, and the copies keep edits here from touching the
                // main page's objects until Back is pressed.
                if (this.m_bootPriorityPanel.BootOptionPriorities.Count > 0)
                {
                    this.m_bootPriorityPanel.BootOptionPriorities.Clear();
                }

                foreach (BootLoadOption aBootLoadOption in currentBootLoadOptions)
                {
                    this.m_bootPriorityPanel.BootOptionPriorities.Add(
                        new BootLoadOption
                        {
                            Type = aBootLoadOption.Type,

                            SequenceNumber = aBootLoadOption.SequenceNumber,

                            GroupNumber = aBootLoadOption.GroupNumber,

                            Description = aBootLoadOption.Description
                        });
                }

                if (this.m_bootPriorityPanel.FlowDirection != userInterfaceFlowDirection)
                {
                    this.m_bootPriorityPanel.FlowDirection = userInterfaceFlowDirection;
                }

                if (this.displayPageGrid.Children.Count > 0)
                {
                    this.displayPageGrid.Children.Clear();
                }

                this.displayPageGrid.Children.Add(this.m_bootPriorityPanel);
            }

            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns to the main setup page with a ToList snapshot of this page's list and
        /// bDataChanged set, so the reordered options replace the main page's list; the main page
        /// takes this page's flow direction.
        /// </summary>
        private void BootPriorityPanel_BackButtonClicked(object sender, RoutedEventArgs e)
        {
            BootPriorityUserControl bootPriorityUserControl = null;

            bootPriorityUserControl = sender as BootPriorityUserControl;

            if (bootPriorityUserControl == null)
            {
                return;
            }

            this.LoadMainSetupUserControl(bootPriorityUserControl.FlowDirection, true, bootPriorityUserControl.BootOptionPriorities.ToList());
        }
        /// <summary>
        /// Defers the language update of the shown page by about one second with a DispatcherTimer,
        /// whose Tick runs on the window's dispatcher thread; each call makes a new timer.
        /// </summary>
        private void HandleLanguageChanged4DisplayFeatureFrameWithDelay()
        {
            DispatcherTimer dispatcherTimer = new DispatcherTimer();

            dispatcherTimer.Tick += HandleLanguageChangedDispatcherTimer_Tick;

            dispatcherTimer.Interval = TimeSpan.FromSeconds(1);

            dispatcherTimer.Start();
        }
        private void HandleLanguageChangedDispatcherTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dispatcherTimer = null;

            dispatcherTimer = sender as DispatcherTimer;

            if (dispatcherTimer == null)
            {
                return;
            }

            // Stopping on the first tick makes the timer fire once; without it the page would be
            // updated again every second.
            dispatcherTimer.Stop();

            this.HandleLanguageChanged4DisplayFeatureFrame();
        }
        /// <summary>
        /// Reads the current code from the language manager and passes it on; a null, empty or
        /// whitespace code leaves the page unchanged.
        /// </summary>
        private void HandleLanguageChanged4DisplayFeatureFrame()
        {
            string languageAbbreviation;

            this.m_cultureMgr.GetLanguage(out languageAbbreviation);

            if (string.IsNullOrEmpty(languageAbbreviation) || string.IsNullOrWhiteSpace(languageAbbreviation))
            {
                return;
            }

            this.HandleLanguageChanged4DisplayFeatureFrame(languageAbbreviation);
        }
        /// <summary>
        /// Sets AppLanguage only when the grid has a child, the code is not blank, the language
        /// manager supports it and the child at index 0 is a MainSetupUserControl; while the boot
        /// priority page is shown, nothing is updated.
        /// </summary>
        private void HandleLanguageChanged4DisplayFeatureFrame(string languageAbbreviation)
        {
            UserControl aDisplayPageFeaturePage = null;

            if (this.displayPageGrid.Children.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(languageAbbreviation) || string.IsNullOrWhiteSpace(languageAbbreviation))
            {
                return;
            }

            if (!this.m_cultureMgr.IsSupport(languageAbbreviation))
            {
                return;
            }

            aDisplayPageFeaturePage = this.displayPageGrid.Children[0] as UserControl;

            if (aDisplayPageFeaturePage == null)
            {
                return;
            }

            MainSetupUserControl mainSetupUserControl = aDisplayPageFeaturePage as MainSetupUserControl;

            if (mainSetupUserControl == null)
            {
                return;
            }

            mainSetupUserControl.AppLanguage = languageAbbreviation;
        }
        /// <summary>
        /// Creates the skin manager and subscribes to its color and theme events on the first call,
        /// then reads the current values. Blue and Light are assigned first so the out values are
        /// set on every path; on any exception the same defaults are returned, matching the
        /// constructor's values.
        /// </summary>
        private void InitAccentColorChangedEventHandler(out GuiAccentColors pAccentColor, out AppThemeTypes pAppTheme)
        {
            pAccentColor = GuiAccentColors.Blue;

            pAppTheme = AppThemeTypes.Light;

            try
            {
                if (this.m_themeMgr == null)
                {
                    this.m_themeMgr = new GuiSkinInfo();

                    this.m_themeMgr.GuiAccentColorChanged += this.HandleAccentColorChanged;

                    this.m_themeMgr.GuiAppThemeChanged += this.HandleGuiAppThemeChanged;
                }

                this.m_themeMgr.GetColor(out pAccentColor);

                this.m_themeMgr.GetAppTheme(out pAppTheme);
            }

            catch(Exception ex)
            {
                DebugConsole.WriteLine(ex, EventLogEntryType.Error);

                pAccentColor = GuiAccentColors.Blue;

                pAppTheme = AppThemeTypes.Light;
            }
        }
        /// <summary>
        /// Maps a color to its resource name, with any unlisted value falling to Blue, and applies
        /// that image set to the application through ResourcesManager.
        /// </summary>
        private void ChangeImageResource(GuiAccentColors newAccentColor)
        {
            string colorName;

            switch (newAccentColor)
            {
                case GuiAccentColors.Green:
                    colorName = "Green";
                    break;

                case GuiAccentColors.Orange:
                    colorName = "Orange";
                    break;

                case GuiAccentColors.Red:
                    colorName = "Red";
                    break;

                case GuiAccentColors.Blue:
                default:
                    colorName = "Blue";
                    break;
            }

            ResourcesManager.ApplyResource(Application.Current, colorName);
        }
        private void ChangeSkin()
        {
            GuiAccentColors accentColor = GuiAccentColors.Blue;

            this.ChangeSkin(accentColor);

            this.ChangeWindowIcon(accentColor);
        }
        /// <summary>
        /// Switches the MahApps accent, returning early when the color equals AccentColor; any
        /// value outside the four named colors is treated as Blue, both for lookup and for the
        /// value stored. The accent is found by case-insensitive name in ThemeManager.Accents and
        /// the current base theme is kept; AccentColor and image resources are updated only after
        /// the style change, and exceptions go to the console.
        /// </summary>
        private void ChangeSkin(GuiAccentColors newAccentColor)
        {
            if (this.AccentColor == newAccentColor)
            {
                return;
            }

            string wantedColorName;

            switch (newAccentColor)
            {
                case GuiAccentColors.Green:
                    wantedColorName = "Green";
                    break;

                case GuiAccentColors.Orange:
                    wantedColorName = "Orange";
                    break;

                case GuiAccentColors.Red:
                    wantedColorName = "Red";
                    break;

                case GuiAccentColors.Blue:
                default:
                    wantedColorName = "Blue";
                    newAccentColor  = GuiAccentColors.Blue;
                    break;
            }

            try
            {
                MahApps.Metro.Accent wantedAccent = null;

                foreach (var anAccent in MahApps.Metro.ThemeManager.Accents)
                {
                    if (string.Compare(anAccent.Name, wantedColorName, true) == 0)
                    {
                        wantedAccent = anAccent;
                        break;
                    }
                }

                // A second check by name: an AccentColor of Red against an accent named red counts
                // as equal and returns before any style change.
                string currentAccentColorName = this.AccentColor.ToString();

                string wantedAccentColorName = wantedAccent.Name;

                if (string.Compare(currentAccentColorName, wantedAccentColorName, true) == 0)
                {
                    return;
                }

                var currentTheme = MahApps.Metro.ThemeManager.DetectAppStyle(Application.Current);

                var wantedAccentColor = MahApps.Metro.ThemeManager.GetAccent(wantedColorName);

                MahApps.Metro.ThemeManager.ChangeAppStyle(Application.Current, wantedAccentColor, currentTheme.Item1);

                this.AccentColor = newAccentColor;

                ResourcesManager.ApplyResource(Application.Current, wantedColorName);
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
        /// <summary>
        /// Loads the window icon from the Images folder of the application's resources, using the
        /// color name as subfolder, for example Images/Orange/app.ico for Orange; any other value
        /// uses the Blue icon.
        /// </summary>
        private void ChangeWindowIcon(GuiAccentColors newAccentColor)
        {
            Uri iconSourceUri;

            string iconSource;

            switch (newAccentColor)
            {
                case GuiAccentColors.Blue:
                case GuiAccentColors.Green:
                case GuiAccentColors.Orange:
                case GuiAccentColors.Red:
                    iconSource = string.Format("pack://application:,,,/Images/{0}/app.ico", newAccentColor.ToString());
                    iconSourceUri = new Uri(iconSource, UriKind.RelativeOrAbsolute);
                    break;

                default:
                    iconSourceUri = new Uri("pack://application:,,,/Images/Blue/app.ico", UriKind.RelativeOrAbsolute);
                    break;
            }

            this.Icon = BitmapFrame.Create(iconSourceUri);
        }

        private void ChangeUserControl(GuiAccentColors newAccentColor)
        {
        }
        private void ChangeUserControl(AppThemeTypes newAppThemeType)
        {
        }
        private void ChangeUserControl(string newLanguageCode)
        {
        }

        /// <summary>
        /// Switches the MahApps base theme, returning early when it equals AppTheme. The enum's
        /// name is looked up with ThemeManager.GetAppTheme while the current accent, Item2 of
        /// DetectAppStyle's result, is kept. AppTheme is stored before the style change, so it
        /// already holds the new value if that change throws.
        /// </summary>
        private void ChangeAppTheme(AppThemeTypes newAppTheme)
        {
            if (this.AppTheme == newAppTheme)
            {
                return;
            }

            try
            {
                string wantedAppTheme = newAppTheme.ToString();

                if (string.IsNullOrEmpty(wantedAppTheme))
                {
                    return;
                }

                this.AppTheme = newAppTheme;

                var currentTheme = MahApps.Metro.ThemeManager.DetectAppStyle(Application.Current);

                var neededAppTheme = MahApps.Metro.ThemeManager.GetAppTheme(wantedAppTheme);

                MahApps.Metro.ThemeManager.ChangeAppStyle(Application.Current, currentTheme.Item2, neededAppTheme);
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// A color equal to AccentColor is ignored; otherwise the accent, the icon and the
        /// user-control hook each run synchronously on the window's dispatcher in that order, and
        /// exceptions are logged as errors.
        /// </summary>
        private void HandleAccentColorChanged(object sender, GuiAccentColorChangedEventArgs e)
        {
            GuiAccentColors newAccentColor = GuiAccentColors.Blue;

            try
            {
                newAccentColor = e.AccentColor;

                if (this.AccentColor == newAccentColor)
                {
                    return;
                }

                this.Dispatcher.Invoke(new AppAccentColorChangedEventHandler(this.ChangeSkin), newAccentColor);

                this.Dispatcher.Invoke(new AppAccentColorChangedEventHandler(this.ChangeWindowIcon), newAccentColor);

                this.Dispatcher.Invoke(new AppAccentColorChangedEventHandler(this.ChangeUserControl), newAccentColor);
            }

            catch (Exception ex)
            {
                DebugConsole.WriteLine(ex, EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// An equal theme is ignored; otherwise ChangeAppTheme and the user-control hook run
        /// synchronously on the window's dispatcher, and exceptions are logged.
        /// </summary>
        private void HandleGuiAppThemeChanged(object sender, GuiAppThemeChangedEventArgs e)
        {
            AppThemeTypes newAppTheme = AppThemeTypes.Light;

            try
            {
                newAppTheme = e.AppTheme;

                if (this.AppTheme == newAppTheme)
                {
                    return;
                }

                this.Dispatcher.Invoke(new AppThemeChangedEventHandler(this.ChangeAppTheme), newAppTheme);

                this.Dispatcher.Invoke(new AppThemeChangedEventHandler(this.ChangeUserControl), newAppTheme);
            }

            catch (Exception ex)
            {
                DebugConsole.WriteLine(ex, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Creates the language manager on the first call only, subscribes to its change event and
        /// loads translated text unless the code is eng, compared case-insensitively. Exceptions
        /// are swallowed, so the window still opens.
        /// </summary>
        private void InitLanguageResource()
        {
            string languageCode = string.Empty;

            if (this.m_cultureMgr != null)
            {
                return;
            }
            try
            {
                this.m_cultureMgr = new MultiLanguagePath();

                this.m_cultureMgr.MultiLanguageChanged += this.HandleMultiLanguageChanged;

                this.m_cultureMgr.GetLanguage(out languageCode);

                if (string.Compare(languageCode, "eng", true) == 0)
                {
                    return;
                }

                this.LoadLanguageResource();
            }

            catch
            {
                ;
            }
        }

        /// <summary>
        /// Builds a MultiLanguageResource for this window from the languageXmlDataProvider resource
        /// and BiosSetupConsole.xml, then loads the manager's current code; m_cultureMgr must
        /// already exist.
        /// </summary>
        private void LoadLanguageResource()
        {
            string languageCode;

            MultiLanguageResource multiLanguageResource = new MultiLanguageResource(
                                                                    this,
                                                                    "languageXmlDataProvider",
                                                                    "BiosSetupConsole.xml");

            this.m_cultureMgr.GetLanguage(out languageCode);

            multiLanguageResource.LoadResource(
                                    languageCode,
                                    true);
        }

        /// <summary>
        /// The queued dispatcher work reloads the text resources and then starts the one-second
        /// timer that updates the shown page; exceptions while queuing or invoking are logged as
        /// errors.
        /// </summary>
        private void HandleMultiLanguageChanged(object sender, MultiLanguageChangedEventArgs e)
        {
            try
            {
                Application.Current.Dispatcher.BeginInvoke(
                                                DispatcherPriority.Normal,
                                                new Action(
                                                        delegate ()
                                                        {
                                                            this.LoadLanguageResource();

                                                            this.HandleLanguageChanged4DisplayFeatureFrameWithDelay();
                                                        }
                                                    ));

                this.Dispatcher.Invoke(new AppLanguageChangedEventHandler(this.ChangeUserControl), e.LanguageCode);     // Must be Dispatcher.Invoke
            }

            catch (Exception ex)
            {
                DebugConsole.WriteLine(ex, EventLogEntryType.Error);
            }
        }

        private void RetrieveText4MultiLanguage(MessageType messageType, string textNodeName, out string pDisplayText)
        {
            if (string.IsNullOrEmpty(textNodeName) || string.IsNullOrWhiteSpace(textNodeName))
            {
                pDisplayText = string.Empty;

                return;
            }

            pDisplayText = string.Empty;

            try
            {
                MultiLanguageResource multiLanguageResource = new MultiLanguageResource(
                                                                            this,
                                                                            "languageXmlDataProvider",
                                                                            "BiosSetupConsole.xml");

                multiLanguageResource.GetString(messageType, textNodeName, out pDisplayText);
            }

            catch
            {
                pDisplayText = string.Empty;
            }
        }
        #endregion
    }
}
