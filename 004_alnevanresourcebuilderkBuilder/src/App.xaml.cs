/*
 * Sets up process-wide behaviour at startup and shutdown. OnStartup disables the DevExpress
 * application theme and makes sure a CurrentTheme setting is stored. It also registers class
 * handlers so each loaded DevExpress window gets a theme matching the Gemini theme, and each
 * TextBox selects its text on focus or double-click. OnExit announces shutdown through the event
 * aggregator and then cleans the backup service.
 */
using System.Windows;
using Caliburn.Micro;
using alnevan.resourcebuilder.Communication;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Media;
using alnevan.galnelio.property;
using Gemini.Framework.Themes;
using DevExpress.Xpf.Core;
using System.Windows.Threading;
using System.Security.Principal;
using alnevan.resourcebuilder.kBuilder;

namespace kBuilder
{
    public partial class App : Application
    {
        [DllImport("shell32.dll", SetLastError = true)]
        static extern void SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string AppID);

		protected override void OnStartup(StartupEventArgs e)
		{
	// Set to "None" so no theme applies app-wide; OnWindowLoaded themes each DevExpress window
	// instead.
	DevExpress.Xpf.Core.ApplicationThemeHelper.ApplicationThemeName = "None";
            EO.WebBrowser.Runtime.AddLicense("YOUR-EO-LICENSE-KEY");

            UpdateService.Initialize();

            SetCurrentProcessExplicitAppUserModelID("com.squirrel.kBuilder.kBuilder");
            var settingsService = IoC.Get<SettingsService>();
            // Reading with a default of "Blue" and writing it back stores the setting on first
            // run: with nothing saved, "Blue" is written.
            string currentTheme = settingsService.GetSetting("CurrentTheme", "Blue");
            settingsService.SetSetting("CurrentTheme", currentTheme);

            EventManager.RegisterClassHandler(typeof(Window),
                                              FrameworkElement.LoadedEvent,
                                              new RoutedEventHandler(OnWindowLoaded));

            // Lets the first click only focus the box instead of placing the caret, so the
            // select-all done on GotFocus is kept.
            EventManager.RegisterClassHandler(typeof(TextBox),
                                              UIElement.PreviewMouseLeftButtonDownEvent,
                                              new MouseButtonEventHandler(SelectivelyIgnoreMouseButton));

            EventManager.RegisterClassHandler(typeof(TextBox),
                                              UIElement.GotFocusEvent,
                                              new RoutedEventHandler(SelectAllText));

            EventManager.RegisterClassHandler(typeof(TextBox),
                                              Control.MouseDoubleClickEvent,
                                              new RoutedEventHandler(SelectAllText));
            if (Debugger.IsAttached)
            {
                EventManager.RegisterClassHandler(typeof(Control),
                                                  UIElement.GotKeyboardFocusEvent,
                                                  new RoutedEventHandler(ControlKeyboardFocused));
            }
            PropertiedSettings.MaintainElementStructure = true;
            base.OnStartup(e);
        }

        void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            var element = sender as DependencyObject;
            // Only types from assemblies whose names start with "DevExpress" are themed; plain WPF
            // windows are left alone.
            if (element is not null && element.GetType().Assembly.GetName().Name.StartsWith("DevExpress"))
            {
                // Theme name "Dark" maps to VS2019Dark and any other name to VS2019Blue, the two
                // themes the bootstrapper preloads.
                if (IoC.Get<IThemeManager>().CurrentTheme.Name == "Dark")
                {
                    DevExpress.Xpf.Core.ThemeManager.SetTheme(element, DevExpress.Xpf.Core.Theme.VS2019Dark);
                }
                else
                {
                    DevExpress.Xpf.Core.ThemeManager.SetTheme(element, DevExpress.Xpf.Core.Theme.VS2019Blue);
                }
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Published synchronously before the backup cleanup, so subscribers handle closing
            // first.
            IoC.Get<IEventAggregator>().PublishOnCurrentThread(new ClosingEventMessage());
            IoC.Get<BackupService>().Clean();
            base.OnExit(e);
        }

        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Walks up the visual tree to the nearest TextBox; a source that is not a UIElement,
            // or one with no TextBox ancestor, leaves the click untouched.
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent is not null && parent is not TextBox)
                parent = VisualTreeHelper.GetParent(parent);

            if (parent is not null)
            {
                var textBox = (TextBox)parent;
                // A click on an already focused box passes through and places the caret normally.
                if (!textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            // Double-clicks always select all; focus selects all except in the box named
            // "outputText".
            if (textBox is not null && (e.RoutedEvent != UIElement.GotFocusEvent || textBox.Name != "outputText"))
            {
                textBox.SelectAll();
            }
        }

        private void ControlKeyboardFocused(object sender, RoutedEventArgs e)
        {
            var c = e.OriginalSource as Control;
        }
    }
}
