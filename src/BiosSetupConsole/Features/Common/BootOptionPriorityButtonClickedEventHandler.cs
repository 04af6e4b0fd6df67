/*
 * Delegate signature for boot option priority button clicks: sender plus
 * BootOptionPriorityButtonClickedEventArgs.
 */
namespace BiosSetupConsole.Features.Common
{
    public delegate void BootOptionPriorityButtonClickedEventHandler(object sender, BootOptionPriorityButtonClickedEventArgs args); 
}
