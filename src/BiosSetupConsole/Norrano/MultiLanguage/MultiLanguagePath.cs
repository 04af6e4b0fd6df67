using System;
using System.IO;

namespace Norrano.MultiLanguage
{
    /// <summary>
    /// The UI language that another program sets for the machine, as a three-letter code: the
    /// string value Language of HKEY_CURRENT_USER\Software\Norrano\MultiLanguage. The event is
    /// raised on a timer thread.
    /// </summary>
    public sealed class MultiLanguagePath : IDisposable
    {
        internal const string DefaultLanguageCode = "eng";

        private const string LanguageValueName = "Language";

        private readonly RegistryValueWatcher m_watcher;

        public event EventHandler<MultiLanguageChangedEventArgs> MultiLanguageChanged;

        public MultiLanguagePath()
        {
            this.m_watcher = new RegistryValueWatcher(@"Software\Norrano\MultiLanguage", this.HandleValueChanged, LanguageValueName);
        }

        /// <summary>
        /// The folder of one language's files, Languages/&lt;code&gt; beside the program.
        /// </summary>
        internal static string GetLanguageFolder(string languageCode)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", languageCode);
        }

        /// <summary>
        /// A missing value gives eng.
        /// </summary>
        public void GetLanguage(out string pLanguageCode)
        {
            pLanguageCode = this.m_watcher.Read(LanguageValueName) ?? DefaultLanguageCode;
        }

        /// <summary>
        /// True when the program ships a folder for that language.
        /// </summary>
        public bool IsSupport(string languageCode)
        {
            return !string.IsNullOrWhiteSpace(languageCode) && Directory.Exists(GetLanguageFolder(languageCode));
        }

        public void Dispose()
        {
            this.m_watcher.Dispose();
        }

        private void HandleValueChanged(string valueName, string value)
        {
            if (this.MultiLanguageChanged != null)
                this.MultiLanguageChanged(this, new MultiLanguageChangedEventArgs(value ?? DefaultLanguageCode));
        }
    }
}
