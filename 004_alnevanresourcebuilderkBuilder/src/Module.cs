/*
 * Configures the editor shell at startup and supplies its two themes. Initialize sets up the
 * window, property editors and binding conventions, and replaces the view-model binder and view
 * locator delegates with wrappers that add custom cases before falling back to the saved defaults.
 * It then queues an asynchronous UI-thread job that loads the workspace, shows release notes,
 * checks repository credentials, opens files from the command line and otherwise reopens the last
 * project. PostInitialize lays out the default tools only when no saved layout exists. The two
 * theme classes list resource dictionaries in load order and set the Telerik palette to match.
 */
using System.Windows.Media;
using Telerik.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Project;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef;
using alnevan.resourcebuilder.kBuilder.Project.App.View;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Menus;
using Gemini.Framework.Results;
using Gemini.Framework.Services;
using Gemini.Framework.Themes;
using Gemini.Framework.Threading;
using Gemini.Framework.Toolbars;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Conventions;
using Gemini.Modules.Inspector.Inspectors;
using MahApps.Metro.Controls;
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using Gemini.Modules.ErrorList;
using Gemini.Modules.Toolbox;
using Application = System.Windows.Application;
using AppRepository.Client;
using alnevan.resourcebuilder.kBuilder.Project.Digital2DSite.RuleXmlDef;
using alnevan.galnelio.resourcebuilder.attribute;
using Gemini.Modules.Output;
using alnevan.resourcebuilder.kBuilder.Project.Migration;

namespace alnevan.resourcebuilder.kBuilder
{
    [Export(typeof(IModule))]
    public class Module : ModuleBase
    {
        /// <summary>
        /// Tool panes the framework opens by default, yielded in this order.
        /// </summary>
        public override IEnumerable<Type> DefaultTools
        {
            get
            {
                yield return typeof(IErrorList);
                yield return typeof(IOutput);
                yield return typeof(IInspectorTool);
                yield return typeof(IProjectExplorer);
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            // The toolbox tool is hidden because this editor does not use it.
            IoC.Get<IToolbox>().IsVisible = false;

            Shell.ToolBars.Visible = true;

            // The cast is taken now so the deferred startup job below can write messages and
            // output through the concrete shell type.
            var shell = (ShellViewModel)Shell;
            const string smallIcon = "kBuilder_Desktop_gold.ico";
            const string windowTitle = "alnevan kBuilder";
            MainWindow.Icon = ToImageSource(ImageSourceHelper.GetResource(smallIcon));
            MainWindow.Title = windowTitle;           
            MainWindow.WindowState = WindowState.Maximized;

            // Maps property types to the editor view models the inspector creates for them;
            // nullable types need their own entries because they are distinct types from their
            // non-nullable forms.
            DefaultPropertyInspectors.AddDefaultPropertyInspector<DateTime, DateTimeEditorViewModel>();
            DefaultPropertyInspectors.AddDefaultPropertyInspector<DateTime?, DateTimeEditorViewModel>();
            DefaultPropertyInspectors.AddDefaultPropertyInspector<decimal, TextBoxEditorViewModel<decimal>>();
            DefaultPropertyInspectors.AddDefaultPropertyInspector<decimal?, TextBoxEditorViewModel<decimal?>>();
            DefaultPropertyInspectors.AddDefaultPropertyInspector<long?, TextBoxEditorViewModel<long?>>();
            DefaultPropertyInspectors.AddDefaultPropertyInspector<int, IntegerUpDownEditorViewModel<int>>();
            DefaultPropertyInspectors.AddDefaultPropertyInspector<long, IntegerUpDownEditorViewModel<long>>();
            DefaultPropertyInspectors.AddDefaultPropertyInspector<Guid?, TextBoxEditorViewModel<Guid?>>();

            // Enum properties get their editor from a builder instead of a fixed type mapping, so
            // one entry covers every enum type.
            DefaultPropertyInspectors.AddDefaultPropertyInspector(new Inspectors.EnumPropertyEditorBuilder());

            // The UIElement and FrameworkElement conventions registered here are the ones
            // AddConventionProperty later fetches for its Enabled and Visible bindings, so they
            // must be registered before any view is bound.
            ConventionManager.AddElementConvention<ToggleSwitch>(ToggleSwitch.IsOnProperty, "IsChecked", "IsCheckedChanged");
            ConventionManager.AddElementConvention<BindablePasswordBox>(BindablePasswordBox.PasswordProperty, "Password", "PasswordChanged");
            ConventionManager.AddElementConvention<UIElement>(UIElement.IsEnabledProperty, "IsEnabled", "IsEnabledChanged");
            ConventionManager.AddElementConvention<FrameworkElement>(UIElement.VisibilityProperty, "Visibility", "VisibilityChanged");

            // The original delegate is captured before replacement so the wrapper can still run
            // the framework's normal property binding after adding its own bindings.
            var baseBindProperties = ViewModelBinder.BindProperties;
            ViewModelBinder.BindProperties = (frameWorkElements, viewModels) => {
                foreach (var element in frameWorkElements) {
                    // For an element named Save this looks for view-model properties SaveIsEnabled
                    // and SaveIsVisible, matched without regard to case.
                    AddConventionProperty(element.Name + "IsEnabled", viewModels, element);
                    AddConventionProperty(element.Name + "IsVisible", viewModels, element);
                }

                return baseBindProperties(frameWorkElements, viewModels);
            };

            var baseBindActions = ViewModelBinder.BindActions;
            // Action binding gets its own naming pattern: for an element named Save it looks for
            // IsSaveEnabled and IsSaveVisible.
            ViewModelBinder.BindActions = (frameWorkElements, viewModels) => {
                foreach (var element in frameWorkElements) {
                    AddConventionProperty("Is" + element.Name + "Enabled", viewModels, element);
                    // An element whose name already starts with Is, such as IsActive, is also
                    // checked against IsActiveEnabled, since the prefixed form would be
                    // IsIsActiveEnabled.
                    if (element.Name.StartsWith("Is")) {
                        AddConventionProperty(element.Name + "Enabled", viewModels, element);
                    }
                    AddConventionProperty("Is" + element.Name + "Visible", viewModels, element);
                    if (element.Name.StartsWith("Is")) {
                        AddConventionProperty(element.Name + "Visible", viewModels, element);
                    }
                }

                return baseBindActions(frameWorkElements, viewModels);
            };

            // Makes the named text box editor reuse the inspector's stock text box view instead of
            // needing a view of its own.
            ViewLocator.NameTransformer.AddRule(
                "alnevan.resourcebuilder.kBuilder.Inspectors.NamedTextBoxEditorViewModel",
                "Gemini.Modules.Inspector.Inspectors.TextBoxEditorView");

            // The default locator is kept so every model not matched by the cases below still
            // resolves by the normal naming conventions.
            var defaultLocator = ViewLocator.LocateForModel;
            ViewLocator.LocateForModel = (model, dependencyObject, context) => {
                if (model is IDynamicViewModel dynamicViewModel) {
                    if (model is IViewAware viewAwareModel) {
                        if (viewAwareModel.GetView(context) is UIElement view) {
                            // A view the model already holds is reused if it is not a window, or
                            // if it is a window that is not yet loaded but already has a native
                            // handle. Any other window falls through so a new view is built.
                            if (!(view is Window window) || !window.IsLoaded && (new WindowInteropHelper(window)).Handle != IntPtr.Zero) {
                                return view;
                            }
                        }
                    }

                    // When the dynamic model names a designer, the type name of that designer
                    // object, with its Attribute ending trimmed, is looked up in the Designers
                    // namespace and created with its parameterless constructor.
                    var f = dynamicViewModel.GetDesigner();
                    if (f != null) {
                        var designerName = f.GetType().Name.TrimEnd("Attribute");
                        return (UIElement)Activator.CreateInstance(Type.GetType("alnevan.resourcebuilder.kBuilder.Designers." + designerName));
                    }
                }

                if (model is ControlViewModel controlVM) {
                    // Grid controls get a dedicated view. Every other control model uses the
                    // default locator with its context dropped.
                    if (controlVM.Type == "Grid") {
                        return new GridView();
                    }
                    return defaultLocator(model, dependencyObject, null);
                }
                else if (model is IVisualViewModel visualViewModel && model is not ViewDefViewModel) {
                    return new VisualView();
                }
                else if (((model is IVisualViewModel || model is ViewDefViewModel) && (context?.ToString() == "Visual")) ||
                    ((model is ViewViewModel || model is PanelViewModel) && (context?.ToString() == "Control")))
                {
                    return context?.ToString() == "Visual" ? (UIElement)new VisualView() : new ControlView();
                }
                else if (model is Inspectors.EnumEditorViewModel ||
                    (model.GetType().IsGenericType && model.GetType().GetGenericTypeDefinition() == typeof(Inspectors.EnumEditorViewModel<>))) {
                    return new EnumEditorView();
                }

                return defaultLocator(model, dependencyObject, context);
            };

            // Deferred to the UI thread so it runs after Initialize returns and the shell exists.
            // The steps are awaited in order, and the workspace must be loaded before projects are
            // opened.
            Execute.BeginOnUIThread(async () =>
            {
                var workspaceService = IoC.Get<WorkspaceService>();
                if (!workspaceService.IsLoaded) {
                    await workspaceService.Load();
                }

                // The stored version is updated before the dialog opens, so release notes appear
                // once for each newer version.
                if (Settings.Settings.LastRanVersion != VersionHelper.CurrentVersion &&
                    VersionHelper.IsNewerVersion(Settings.Settings.LastRanVersion, VersionHelper.CurrentVersion))
                {
                    var wm = IoC.Get<IWindowManager>();
                    Settings.Settings.LastRanVersion = VersionHelper.CurrentVersion;
                    wm.ShowDialog(new ReleaseNotesViewModel());
                }

                if (!string.IsNullOrEmpty(Settings.Settings.Username))
                {
                    try {
                        // Fetching development groups serves as a credential check. Only an
                        // authentication failure is reported, and every other error is ignored.
                        await ApplicationService.CreateServiceClient().GetDevGroups();
                    }
                    catch (AuthenticationException) {
                        shell.ShowMessage("Repository Credentials", "App Repository credentials are invalid. Please contact alnevan if credentials need changed.");
                    }
                    catch (Exception) {
                    }
                }
                else {
                    shell.ShowMessage("Repository Credentials", "App Repository credentials are not set. Please contact alnevan if credentials are needed.");
                }

                var projectExplorer = IoC.Get<IProjectExplorer>();                
                // Arguments are handled in order. A .kbproj path opens that project and stops the
                // loop. Every .kad path adds an app to the current project, or to a new one. A
                // code= argument sets the culture code.
                if (AppBootstrapper.Args is not null && AppBootstrapper.Args.Length > 0)
                {
                    var isOpeningProject = false;
                    try
                    {
                        foreach (var arg in AppBootstrapper.Args)
                        {
                            var arglower = arg.ToLower();
                            if (arglower.EndsWith(".kbproj"))
                            {
                                this.Shell.ShowTool<IProjectExplorer>();
                                // The context object is disposed when this block ends, so tree
                                // selection changes made while the project opens fall inside its
                                // scope.
                                using var _ = new TreeItemSelectedContext();                           
                                await projectExplorer.OpenProject(arglower);
                                break;
                            }
                            else if (arglower.EndsWith(".kad"))
                            {
                                this.Shell.ShowTool<IProjectExplorer>();
                                using var _ = new TreeItemSelectedContext();

                                var project = projectExplorer.Project;
                                if (project == null) {
                                    // Opening an app with no project loaded creates an unsaved
                                    // project to hold it, expanded so the new app is visible in
                                    // the tree.
                                    project = new ProjectViewModel { Name = "Generated Project" };
                                    projectExplorer.Project = project;
                                    project.TreeIsExpanded = true;
                                }

                                // The project stays busy and disabled while apps load. The finally
                                // block below turns it back on, even if opening throws.
                                projectExplorer.Project.IsBusy = true;
                                projectExplorer.Project.IsEnabled = false;

                                var app = await IoC.Get<ApplicationService>().OpenAppAsync(arglower, true);
                                // The child is added inside the opening scope, which is disposed
                                // right after the addition.
                                using (new ApplicationService.AppOpening()) {
                                    project.Apps.Children.Add(app);
                                }
                                app.TreeIsSelected = true;

                                if (app is AppViewModel appViewModel) {
                                    ((ShellViewModel)Shell).ValidationService.ValidateApplication(appViewModel);
                                }

                                // A failed app is still added to the tree as an unloaded
                                // placeholder, so it is reported as a load failure and not as an
                                // error that stops the loop.
                                if (app is UnloadedAppViewModel unloadedApp) {
                                    shell.Output($"Application '{app.Name}' failed to load. {unloadedApp.Error}", true);
                                }
                                else {
                                    shell.Output($"Application '{app.Name}' loaded.", true);
                                }

                                isOpeningProject = true;

                                project = null;
                            }
                            else if (arglower.StartsWith("code="))
                            {
                                // Everything after the five-character prefix is kept. For example,
                                // Code=EN-US is lower-cased to code=en-us and stores en-us.
                                Settings.Settings.CultureCode = arglower.Substring(5);
                            }
                        }
                        // The dirty flag is cleared only when no .kad app was added, so a project
                        // opened from .kbproj starts clean while apps added here leave the project
                        // marked as changed.
                        if (!isOpeningProject) {
                            projectExplorer.Project?.ResetDirty(true);
                        }
                    }
                    finally
                    {
                        if (projectExplorer.Project != null)
                        {
                            projectExplorer.Project.IsBusy = false;
                            projectExplorer.Project.IsEnabled = true;
                        }
                    }
                }

                // The last project is reopened only when the arguments did not already produce a
                // project, and only if its file still exists.
                if (projectExplorer.Project == null && Settings.Settings.OpenLastProject)
                {
                    var file = Settings.Settings.LastProject;

                    if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    {
                        this.Shell.ShowTool<IProjectExplorer>();
                        using var _ = new TreeItemSelectedContext();
                        await projectExplorer.OpenProject(file);
                    }
                }
            });
        }

        public override void PostInitialize()
        {
            // A saved layout already places the tools, so they are arranged here only on a first
            // run or after the layout has been cleared.
            if (!((ShellViewModel)Shell).HasPersistedState)
            {
                OrderDefaultTools();
            }

            base.PostInitialize();
            
        }

        /// <summary>
        /// Prompts for the root applications folder when the setting is empty or points to a folder
        /// that no longer exists. Cancelling the dialog leaves the setting unchanged.
        /// </summary>
        private void CheckRootAppsPath()
        {
            if (string.IsNullOrEmpty(Settings.Settings.RootAlnevanAppsPath) ||
                !Directory.Exists(Settings.Settings.RootAlnevanAppsPath))
            {
                WPFFolderBrowser.WPFFolderBrowserDialog dialog = new WPFFolderBrowser.WPFFolderBrowserDialog
                {
                    Title = "Choose the root Alnevan applications folder"
                };
                if (dialog.ShowDialog() == true)
                {
                    Settings.Settings.RootAlnevanAppsPath = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Binds the view-model property with the given name to the element, if such a property
        /// exists. Names ending in Enabled use the UIElement IsEnabled convention, and all others
        /// use the FrameworkElement Visibility convention, so a bool IsSaveVisible drives the
        /// element's Visibility through Caliburn's usual value conversion. An existing binding on
        /// the element is left as it is.
        /// </summary>
        private static void AddConventionProperty(string propertyName, Type viewModels, FrameworkElement frameworkElement)
        {
            var propertyInfo = ConventionManager.GetPropertyCaseInsensitive(viewModels, propertyName);
            if (propertyInfo != null) {
                ElementConvention convention;
                if (propertyName.EndsWith("Enabled")) {
                    convention = ConventionManager.GetElementConvention(typeof(UIElement));
                }
                else {
                    convention = ConventionManager.GetElementConvention(typeof(FrameworkElement));
                }

                ConventionManager.SetBindingWithoutBindingOverwrite(
                    viewModels,
                    propertyName,
                    propertyInfo,
                    frameworkElement,
                    convention,
                    convention.GetBindableProperty(frameworkElement));
            }
        }


        /// <summary>
        /// Shows the inspector and then the project explorer. The shell is resolved through IoC so
        /// that this method can be static.
        /// </summary>
        public static void OrderDefaultTools()
        {
            var shell = IoC.Get<ShellViewModel>();
            shell.ShowTool<IInspectorTool>();
            shell.ShowTool<IProjectExplorer>();
        }

        /// <summary>
        /// The bitmap is frozen so it cannot change afterwards and can be shared across threads,
        /// including as the window icon.
        /// </summary>
        public static ImageSource ToImageSource(Uri uri)
        {
            var source = new BitmapImage(uri);
            source.Freeze();
            return source;
        }

    }

    /// <summary>
    /// Dark theme offered to the theme service alongside the light one, which is the default.
    /// </summary>
    [Export(typeof(ITheme))]
    public class DarkTheme : ITheme
    {
        public string Name => "Dark";
        public bool IsDefault => false;
        
        public IEnumerable<Uri> ApplicationResources
        {
            get
            {
                // Dictionaries are merged in this order, so later ones can override keys from the
                // docking and shell themes.
                yield return new Uri("pack://application:,,,/Xceed.Wpf.AvalonDock.Themes.VS2013;component/DarkTheme.xaml");
                yield return new Uri("pack://application:,,,/Gemini;component/Themes/VS2013/DarkTheme.xaml");
                yield return new Uri("pack://application:,,,/kBuilder;component/Themes/Metro/Dark/MetroDark.MSControls.Core.Implicit.xaml");
                yield return new Uri("pack://application:,,,/kBuilder;component/Themes/DarkTheme.xaml");
                
                // This runs only when the caller enumerates past the last URI, so a partially read
                // sequence leaves the Telerik palette unchanged.
                Telerik.Windows.Controls.VisualStudio2013Palette.LoadPreset(Telerik.Windows.Controls.VisualStudio2013Palette.ColorVariation.Dark);
            }
        }

        public IEnumerable<Uri> MainWindowResources
        {
            // An empty sequence adds no extra resources to the main window.
            get { yield break; }
        }

        public override string ToString() => Name;
    }

    /// <summary>
    /// Default theme. Its dictionaries come in the same order as the dark theme's, but use the blue
    /// and light variants.
    /// </summary>
    [Export(typeof(ITheme))]
    public class LightTheme : ITheme
    {
        public string Name => "Light";
        public bool IsDefault => true;

        public IEnumerable<Uri> ApplicationResources
        {
            get
            {
                yield return new Uri("pack://application:,,,/Xceed.Wpf.AvalonDock.Themes.VS2013;component/BlueTheme.xaml");
                yield return new Uri("pack://application:,,,/Gemini;component/Themes/VS2013/BlueTheme.xaml");
                yield return new Uri("pack://application:,,,/kBuilder;component/Themes/Metro/Light/Metro.MSControls.Core.Implicit.xaml");
                yield return new Uri("pack://application:,,,/kBuilder;component/Themes/LightTheme.xaml");
                
                Telerik.Windows.Controls.VisualStudio2013Palette.LoadPreset(Telerik.Windows.Controls.VisualStudio2013Palette.ColorVariation.Light);
                // The preset is loaded first and then these two colours are overridden, so the
                // override must come after LoadPreset.
                Telerik.Windows.Controls.VisualStudio2013Palette.Palette.MainColor = Colors.LightGray;
                Telerik.Windows.Controls.VisualStudio2013Palette.Palette.PrimaryColor = Colors.WhiteSmoke;
            }
        }

        public IEnumerable<Uri> MainWindowResources
        {
            get { yield break; }
        }

        public override string ToString() => Name;
    }
}
