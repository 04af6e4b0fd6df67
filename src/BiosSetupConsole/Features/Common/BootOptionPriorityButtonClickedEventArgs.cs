/*
 * Empty routed event data, created fresh for each boot-priority button click.
 */
using System.Windows;

namespace BiosSetupConsole.Features.Common
{
    public class BootOptionPriorityButtonClickedEventArgs : RoutedEventArgs
    {
    }
}
