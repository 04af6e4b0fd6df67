/*
 * Tests GuiSkinInfo against the HKEY_CURRENT_USER SkinColor key: reads parse names without regard
 * to case, with Blue and Light fallbacks, and a change found by the once-a-second poll raises only
 * its own event.
 */
using System;
using System.Threading;
using Norrano.SkinColor;
using Xunit;

namespace BiosSetupConsole.Tests
{
    public class GuiSkinInfoTests : IDisposable
    {
        private readonly RegistryValues m_skin = new RegistryValues(@"Software\Norrano\SkinColor");

        public void Dispose()
        {
            m_skin.Dispose();
        }

        /// <summary>
        /// Purple is no accent name and 1 fails because ParseName matches names only, not numbers,
        /// so both fall back.
        /// </summary>
        [Theory]
        [InlineData("Green", "Dark", GuiAccentColors.Green, AppThemeTypes.Dark)]
        [InlineData("Purple", "1", GuiAccentColors.Blue, AppThemeTypes.Light)]
        [InlineData(null, null, GuiAccentColors.Blue, AppThemeTypes.Light)]
        public void ReadsTheKeyWithUnknownOrMissingValuesGivingBlueAndLight(string colorValue, string themeValue, GuiAccentColors expectedColor, AppThemeTypes expectedTheme)
        {
            m_skin.Set("AccentColor", colorValue);
            m_skin.Set("AppTheme", themeValue);

            using (GuiSkinInfo skinInfo = new GuiSkinInfo())
            {
                skinInfo.GetColor(out GuiAccentColors accentColor);
                skinInfo.GetAppTheme(out AppThemeTypes appTheme);

                Assert.Equal(expectedColor, accentColor);
                Assert.Equal(expectedTheme, appTheme);
            }
        }

        [Fact]
        public void ChangingTheColourRaisesOnlyTheColourEvent()
        {
            // Setting both values before construction fixes the watcher's baseline, so only the
            // later colour change differs on a poll.
            m_skin.Set("AccentColor", "Blue");
            m_skin.Set("AppTheme", "Light");

            using (GuiSkinInfo skinInfo = new GuiSkinInfo())
            using (ManualResetEventSlim raised = new ManualResetEventSlim())
            {
                GuiAccentColors? newColor = null;
                bool themeRaised = false;

                skinInfo.GuiAccentColorChanged += (sender, e) => { newColor = e.AccentColor; raised.Set(); };
                skinInfo.GuiAppThemeChanged += (sender, e) => themeRaised = true;

                // Lower-case red still parses to Red; the poll runs about once a second, well
                // within the five-second wait.
                m_skin.Set("AccentColor", "red");

                Assert.True(raised.Wait(TimeSpan.FromSeconds(5)));
                Assert.Equal(GuiAccentColors.Red, newColor);
                // AppTheme still equals its baseline, so no poll reports it.
                Assert.False(themeRaised);
            }
        }
    }
}
