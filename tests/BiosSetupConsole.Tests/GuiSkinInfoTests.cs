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

        [Fact]
        public void ReadsTheColourAndThemeThatTheKeyHolds()
        {
            m_skin.Set("AccentColor", "Green");
            m_skin.Set("AppTheme", "Dark");

            using (GuiSkinInfo skinInfo = new GuiSkinInfo())
            {
                skinInfo.GetColor(out GuiAccentColors accentColor);
                skinInfo.GetAppTheme(out AppThemeTypes appTheme);

                Assert.Equal(GuiAccentColors.Green, accentColor);
                Assert.Equal(AppThemeTypes.Dark, appTheme);
            }
        }

        [Theory]
        [InlineData("Purple")]
        [InlineData("2")]
        [InlineData(null)]
        public void UnknownOrMissingValuesGiveBlueAndLight(string value)
        {
            m_skin.Set("AccentColor", value);
            m_skin.Set("AppTheme", value);

            using (GuiSkinInfo skinInfo = new GuiSkinInfo())
            {
                skinInfo.GetColor(out GuiAccentColors accentColor);
                skinInfo.GetAppTheme(out AppThemeTypes appTheme);

                Assert.Equal(GuiAccentColors.Blue, accentColor);
                Assert.Equal(AppThemeTypes.Light, appTheme);
            }
        }

        [Fact]
        public void ChangingTheColourRaisesOnlyTheColourEvent()
        {
            m_skin.Set("AccentColor", "Blue");
            m_skin.Set("AppTheme", "Light");

            using (GuiSkinInfo skinInfo = new GuiSkinInfo())
            using (ManualResetEventSlim raised = new ManualResetEventSlim())
            {
                GuiAccentColors? newColor = null;
                bool themeRaised = false;

                skinInfo.GuiAccentColorChanged += (sender, e) => { newColor = e.AccentColor; raised.Set(); };
                skinInfo.GuiAppThemeChanged += (sender, e) => themeRaised = true;

                m_skin.Set("AccentColor", "red");

                Assert.True(raised.Wait(TimeSpan.FromSeconds(5)));
                Assert.Equal(GuiAccentColors.Red, newColor);
                Assert.False(themeRaised);
            }
        }
    }
}
