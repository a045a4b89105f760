// Stand-in for Gemini's main window and shell views (Gemini.Modules.MainWindow.Views,
// Gemini.Modules.Shell.Views) in their plainest working form. The window shows the main window
// model's title, icon and state around the shell. The shell view builds the main menu and the tool
// bars from the exported definitions (each command's handler decides through its Update whether
// the command is enabled, checked and visible, and runs it through Run), binds the commands' key
// gestures, shows the documents in tabs bound to the active one and the visible tools in panes by
// location, each tool's own tool bar above its view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Menus;
using Gemini.Framework.Services;
using Gemini.Framework.ToolBars;

namespace Gemini.Modules.MainWindow.Views
{
    public class MainWindowView : Window
    {
        public MainWindowView()
        {
            SetBinding(TitleProperty, new Binding("Title"));
            SetBinding(IconProperty, new Binding("Icon"));
            SetBinding(WindowStateProperty, new Binding("WindowState") { Mode = BindingMode.TwoWay });
            SetBinding(WidthProperty, new Binding("Width") { Mode = BindingMode.TwoWay });
            SetBinding(HeightProperty, new Binding("Height") { Mode = BindingMode.TwoWay });
            var shell = new ContentControl();
            shell.SetBinding(View.ModelProperty, new Binding("Shell"));
            Content = shell;
        }
    }
}

namespace Gemini.Modules.Shell.Views
{
    public class ShellView : UserControl
    {
        private readonly Menu _menu = new Menu();
        private readonly ToolBarTray _toolBars = new ToolBarTray();
        private readonly Dictionary<PaneLocation, TabControl> _toolPanes = new Dictionary<PaneLocation, TabControl>
        {
            [PaneLocation.Bottom] = Pane(ToolTemplate()),
            [PaneLocation.Left] = Pane(ToolTemplate()),
            [PaneLocation.Right] = Pane(ToolTemplate())
        };

        private IShell _shell;

        public ShellView()
        {
            var documents = Pane(Template("<ContentControl cal:View.Model='{Binding}' />"));
            documents.ItemTemplate = Template("<DockPanel><Button DockPanel.Dock='Right' Content='x' Padding='4,0' Margin='6,0,0,0' Command='{Binding CloseCommand}' /><TextBlock Text='{Binding DisplayName}' /></DockPanel>");
            documents.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Documents"));
            documents.SetBinding(Selector.SelectedItemProperty, new Binding("ActiveItem") { Mode = BindingMode.TwoWay });
            _toolPanes[PaneLocation.Bottom].Height = 200;
            _toolPanes[PaneLocation.Left].Width = 250;
            _toolPanes[PaneLocation.Right].Width = 300;

            // Documents and tools sit in a fixed DockPanel of tab panes with set sizes and no
            // splitters. Gemini's shell view instead hosts them in AvalonDock, so in this stub
            // panes cannot be dragged, floated, resized or re-docked.
            var layout = new DockPanel();
            foreach (var (element, dock) in new (FrameworkElement, Dock)[]
            {
                (_menu, Dock.Top), (_toolBars, Dock.Top), (_toolPanes[PaneLocation.Bottom], Dock.Bottom),
                (_toolPanes[PaneLocation.Left], Dock.Left), (_toolPanes[PaneLocation.Right], Dock.Right)
            })
            {
                DockPanel.SetDock(element, dock);
                layout.Children.Add(element);
            }
            layout.Children.Add(documents);
            Content = layout;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// A data template of the markup given, where "cal:" names Caliburn.Micro's attached properties.
        /// </summary>
        internal static DataTemplate Template(string markup)
        {
            return (DataTemplate)XamlReader.Parse("<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' "
                + "xmlns:cal='clr-namespace:Caliburn.Micro;assembly=Caliburn.Micro.Platform'>" + markup + "</DataTemplate>");
        }

        private static TabControl Pane(DataTemplate contentTemplate)
        {
            return new TabControl
            {
                ItemTemplate = Template("<TextBlock Text='{Binding DisplayName}' />"),
                ContentTemplate = contentTemplate
            };
        }

        /// <summary>
        /// A tool's pane: the tool bar of the tool's ToolBarDefinition, if it has one, above the tool's view.
        /// </summary>
        private static DataTemplate ToolTemplate()
        {
            var toolBar = new FrameworkElementFactory(typeof(ContentControl));
            toolBar.SetValue(DockPanel.DockProperty, Dock.Top);
            toolBar.SetBinding(ContentControl.ContentProperty, new Binding(nameof(Tool.ToolBarDefinition)) { Converter = new ToolBarOfDefinition() });
            var view = new FrameworkElementFactory(typeof(ContentControl));
            view.SetBinding(View.ModelProperty, new Binding());
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(toolBar);
            panel.AppendChild(view);
            return new DataTemplate { VisualTree = panel };
        }

        private static List<T> All<T>()
        {
            return IoC.GetAllInstances(typeof(T)).Cast<T>().ToList();
        }

        private static Image Icon(Uri source)
        {
            return source == null ? null : new Image { Source = new BitmapImage(source), Width = 16, Height = 16 };
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_shell != null || DataContext is not IShell shell)
            {
                return;
            }
            _shell = shell;
            shell.Tools.CollectionChanged += (s, args) => ShowTools();
            ShowTools();
            BuildMenu();
            BuildToolBars();
            var window = Window.GetWindow(this);
            var commandService = IoC.Get<ICommandService>();
            foreach (var definition in All<CommandDefinitionBase>().OfType<CommandDefinition>().Where(d => d.KeyGesture != null))
            {
                window.InputBindings.Add(new KeyBinding(new CommandRunner(commandService.GetCommand(definition)), definition.KeyGesture));
            }
        }

        private void ShowTools()
        {
            foreach (var tool in _shell.Tools)
            {
                tool.PropertyChanged -= OnToolChanged;
                tool.PropertyChanged += OnToolChanged;
            }
            foreach (var (location, pane) in _toolPanes)
            {
                var tools = _shell.Tools.Where(t => t.IsVisible && t.PreferredLocation == location).ToList();
                pane.ItemsSource = tools;
                pane.SelectedItem = tools.FirstOrDefault(t => t.IsSelected) ?? tools.FirstOrDefault();
                pane.Visibility = tools.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void OnToolChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITool.IsVisible) || e.PropertyName == nameof(ITool.IsSelected))
            {
                ShowTools();
            }
        }

        private void BuildMenu()
        {
            foreach (var menu in All<MenuDefinition>().OrderBy(m => m.SortOrder))
            {
                var menuItem = new MenuItem { Header = menu.Text };
                // Refilled at each opening: lists are populated again and every handler updates its command.
                menuItem.SubmenuOpened += (s, e) =>
                {
                    if (e.OriginalSource == menuItem)
                    {
                        Fill(menuItem, menu);
                    }
                };
                Fill(menuItem, menu);
                if (menuItem.Items.Count > 0)
                {
                    _menu.Items.Add(menuItem);
                }
            }
        }

        private static void Fill(MenuItem menuItem, MenuDefinitionBase parent)
        {
            var excluded = All<ExcludeMenuItemDefinition>().Select(x => x.MenuItemDefinitionToExclude).ToList();
            var items = All<MenuItemDefinition>().Where(i => !excluded.Contains(i)).ToList();
            var commandService = IoC.Get<ICommandService>();
            menuItem.Items.Clear();
            foreach (var group in All<MenuItemGroupDefinition>().Where(g => g.Parent == parent).OrderBy(g => g.SortOrder))
            {
                var groupItems = items.Where(i => i.Group == group).OrderBy(i => i.SortOrder).ToList();
                if (groupItems.Count > 0 && menuItem.Items.Count > 0)
                {
                    menuItem.Items.Add(new Separator());
                }
                foreach (var item in groupItems)
                {
                    if (item.CommandDefinition is CommandListDefinition list)
                    {
                        var commands = new List<Command>();
                        var handler = IoC.Get<ICommandRouter>().GetCommandHandler(list);
                        typeof(ICommandListHandler<>).MakeGenericType(list.GetType()).GetMethod("Populate").Invoke(handler, new object[] { commandService.GetCommand(list), commands });
                        commands.ForEach(command => menuItem.Items.Add(new MenuItem { Header = command.Text, Command = new CommandRunner(command) }));
                    }
                    else if (item.CommandDefinition != null)
                    {
                        var command = commandService.GetCommand(item.CommandDefinition);
                        var child = new MenuItem
                        {
                            Header = item.Text,
                            Icon = Icon(item.IconSource),
                            InputGestureText = item.KeyGesture?.GetDisplayStringForCulture(CultureInfo.CurrentUICulture),
                            Command = new CommandRunner(command)
                        };
                        child.SetBinding(MenuItem.IsCheckedProperty, new Binding(nameof(Command.Checked)) { Source = command, Mode = BindingMode.OneWay });
                        child.SetBinding(VisibilityProperty, new Binding(nameof(Command.Visible)) { Source = command, Converter = new BooleanToVisibilityConverter() });
                        menuItem.Items.Add(child);
                    }
                    else
                    {
                        var child = new MenuItem { Header = item.Text, Icon = Icon(item.IconSource) };
                        Fill(child, item);
                        menuItem.Items.Add(child);
                    }
                }
            }
        }

        private void BuildToolBars()
        {
            foreach (var definition in All<ToolBarDefinition>().OrderBy(t => t.SortOrder))
            {
                var toolBar = BuildToolBar(definition);
                if (toolBar != null)
                {
                    _toolBars.ToolBars.Add(toolBar);
                }
            }
            _toolBars.Visibility = _shell.ToolBars.Visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The tool bar of the definition's exported groups and items, or null when it has none.
        /// </summary>
        private static ToolBar BuildToolBar(ToolBarDefinition definition)
        {
            var items = All<ToolBarItemDefinition>();
            var commandService = IoC.Get<ICommandService>();
            var toolBar = new ToolBar();
            foreach (var group in All<ToolBarItemGroupDefinition>().Where(g => g.ToolBar == definition).OrderBy(g => g.SortOrder))
            {
                var groupItems = items.Where(i => i.Group == group).OrderBy(i => i.SortOrder).ToList();
                if (groupItems.Count > 0 && toolBar.Items.Count > 0)
                {
                    toolBar.Items.Add(new Separator());
                }
                foreach (var item in groupItems)
                {
                    var button = new Button { ToolTip = item.Text };
                    if (item is ToolBarItemLinkDefinition link)
                    {
                        button.Content = link.Text;
                        link.TextChanged += (s, e) => button.Content = link.Text;
                        button.Click += (s, e) => link.Click();
                    }
                    else
                    {
                        var content = new StackPanel { Orientation = Orientation.Horizontal };
                        if (item.IconSource != null)
                        {
                            content.Children.Add(Icon(item.IconSource));
                        }
                        if (item.IconSource == null || Equals(item.GetType().GetProperty("Display")?.GetValue(item), ToolBarItemDisplay.IconAndText))
                        {
                            content.Children.Add(new TextBlock { Text = item.Text, Margin = new Thickness(4, 0, 0, 0) });
                        }
                        var command = commandService.GetCommand(item.CommandDefinition);
                        button.Content = content;
                        button.Command = new CommandRunner(command);
                        button.SetBinding(VisibilityProperty, new Binding(nameof(Command.Visible)) { Source = command, Converter = new BooleanToVisibilityConverter() });
                    }
                    toolBar.Items.Add(button);
                }
            }
            return toolBar.Items.Count > 0 ? toolBar : null;
        }

        /// <summary>
        /// Turns a tool's ToolBarDefinition into its tool bar for the tool's pane.
        /// </summary>
        private sealed class ToolBarOfDefinition : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value is ToolBarDefinition definition ? BuildToolBar(definition) : null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// A command as WPF runs it: its handler's Update decides whether it can run, Run runs it.
        /// </summary>
        private sealed class CommandRunner : ICommand
        {
            private readonly Command _command;
            private readonly ICommandHandler _handler;

            public CommandRunner(Command command)
            {
                _command = command;
                _handler = IoC.Get<ICommandRouter>().GetCommandHandler(command.CommandDefinition);
            }

            public event EventHandler CanExecuteChanged
            {
                add => CommandManager.RequerySuggested += value;
                remove => CommandManager.RequerySuggested -= value;
            }

            public bool CanExecute(object parameter)
            {
                if (_handler == null)
                {
                    return false;
                }
                if (_command.CommandDefinition is CommandDefinition)
                {
                    typeof(ICommandHandler<>).MakeGenericType(_command.CommandDefinition.GetType()).GetMethod("Update").Invoke(_handler, new object[] { _command });
                }
                return _command.Enabled;
            }

            public async void Execute(object parameter)
            {
                await _handler.Run(_command);
            }
        }
    }
}
