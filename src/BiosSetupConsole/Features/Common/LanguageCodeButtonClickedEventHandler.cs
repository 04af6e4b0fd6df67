/*
 * Delegate signature for language code button clicks: sender plus
 * LanguageCodeButtonClickedEventArgs.
 */
namespace BiosSetupConsole.Features.Common
{
    public delegate void LanguageCodeButtonClickedEventHandler(object sender, LanguageCodeButtonClickedEventArgs args); 
}
