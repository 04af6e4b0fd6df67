/*
 * Carries the language code MultiLanguagePath reports when the registry value changes; a removed
 * value arrives as eng.
 */
using System;

namespace Norrano.MultiLanguage
{
    public class MultiLanguageChangedEventArgs : EventArgs
    {
        public MultiLanguageChangedEventArgs(string languageCode)
        {
            this.LanguageCode = languageCode;
        }

        public string LanguageCode { get; private set; }
    }
}
