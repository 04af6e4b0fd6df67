/*
 * Tests MultiLanguagePath against the HKEY_CURRENT_USER MultiLanguage key and the Languages
 * folders beside the test program: a missing value reads as eng, support means a shipped folder
 * exists, and a change raises the event with the new code.
 */
using System;
using System.Threading;
using Norrano.MultiLanguage;
using Xunit;

namespace BiosSetupConsole.Tests
{
    public class MultiLanguagePathTests : IDisposable
    {
        private readonly RegistryValues m_language = new RegistryValues(@"Software\Norrano\MultiLanguage");

        public void Dispose()
        {
            m_language.Dispose();
        }

        /// <summary>
        /// The null row expects eng, which GetLanguage gives whenever Read returns null.
        /// </summary>
        [Theory]
        [InlineData("zho", "zho")]
        [InlineData(null, "eng")]
        public void GivesTheRegistryValueOrEnglish(string value, string expected)
        {
            m_language.Set("Language", value);

            using (MultiLanguagePath languagePath = new MultiLanguagePath())
            {
                languagePath.GetLanguage(out string languageCode);

                Assert.Equal(expected, languageCode);
            }
        }

        /// <summary>
        /// Passes only when Languages/zho and Languages/eng exist beside the test program and
        /// Languages/xyz does not.
        /// </summary>
        [Fact]
        public void SupportsOnlyTheShippedLanguages()
        {
            using (MultiLanguagePath languagePath = new MultiLanguagePath())
            {
                Assert.True(languagePath.IsSupport("zho"));
                Assert.True(languagePath.IsSupport("eng"));
                Assert.False(languagePath.IsSupport("xyz"));
            }
        }

        [Fact]
        public void ChangingTheLanguageRaisesTheEventWithTheNewCode()
        {
            // Set before construction so eng is the watcher's baseline and only the switch to zho
            // counts as a change.
            m_language.Set("Language", "eng");

            using (MultiLanguagePath languagePath = new MultiLanguagePath())
            using (ManualResetEventSlim raised = new ManualResetEventSlim())
            {
                string newCode = null;

                languagePath.MultiLanguageChanged += (sender, e) => { newCode = e.LanguageCode; raised.Set(); };

                m_language.Set("Language", "zho");

                Assert.True(raised.Wait(TimeSpan.FromSeconds(5)));
                Assert.Equal("zho", newCode);
            }
        }
    }
}
