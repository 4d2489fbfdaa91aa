/*
 * Exposes one routed UI command for the main menu as a static property, so every binding and
 * handler refers to the same command instance.
 */
using System.Windows.Input;
using Generic.Helpers;
using System.Windows;
using Localization;

namespace Generic.Commands
{
    public static class MenuCommands
    {
        static readonly RoutedUICommand Cmd = new RoutedUICommand("TabMenuCommand","TabMenuCommand", typeof(MenuCommands));
        static readonly RoutedUICommand Mcmd = new RoutedUICommand("MainMenuCommand","MainMenuCommand", typeof(MenuCommands));

        public static RoutedUICommand MainMenuCommand { get { return Mcmd; } }
    }
}
