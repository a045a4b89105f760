/*
 * Customizes the Gemini bootstrapper. It supplies the Gemini assemblies referenced by the entry
 * assembly and binds an undo/redo manager. On startup it preloads the two DevExpress themes, shows
 * a modal splash screen, then guards main-window closing with the project explorer. Command-line
 * arguments are kept in Args for the rest of the application.
 */
using Caliburn.Micro;
using EO.WebBrowser;
using Gemini;
using Gemini.Framework.Themes;
using Gemini.Modules.UndoRedo;
using Gemini.Modules.UndoRedo.Services;
using alnevan.resourcebuilder.Communication;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuOptions;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuOptions.Language;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuOptions.Main;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuOptions.Programs;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder
{
    public class AppBootstrapper : Gemini.AppBootstrapper
    {
        /// <summary>
        /// Command-line arguments, set in OnStartup; null before that.
        /// </summary>
        public static string[] Args { get; private set; }

        public static bool IsNotDebugging => !System.Diagnostics.Debugger.IsAttached /* usefull for debugging a build version */;

        protected override bool UseManualAssemblies => true;

        protected override IEnumerable<Assembly> LoadManualAssemblies()
        {
            // Only referenced assemblies whose names start with "Gemini" are yielded; each is
            // loaded lazily as the sequence is enumerated.
            var assemblyNames = Assembly.GetEntryAssembly().GetReferencedAssemblies().Where(n => n.Name.StartsWith("Gemini"));
            foreach (var name in assemblyNames)
            {
                yield return Assembly.Load(name);
            }
        }

        protected override void BindServices(System.ComponentModel.Composition.Hosting.CompositionBatch batch)
        {
            // One UndoRedoManager instance is exported as IUndoRedoManager, before the base
            // services are bound.
            batch.AddExportedValue<IUndoRedoManager>(new UndoRedoManager());

            base.BindServices(batch);
        }

        protected override void OnStartup(object sender, System.Windows.StartupEventArgs e)
        {
            DevExpress.Xpf.Core.CompatibilitySettings.AllowThemePreload = true;
            // Preload this known used theme before MainWindow gets open. 
            DevExpress.Xpf.Core.ThemeManager.PreloadThemeResource("VS2019Blue", true);
            DevExpress.Xpf.Core.ThemeManager.PreloadThemeResource("VS2019Dark", true);

            Args = e.Args;
            // OnExplicitShutdown keeps the application alive when the splash dialog, the only
            // window so far, closes; ShowDialog blocks until then and the normal mode is restored
            // afterwards.
            Application.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
            IoC.Get<IWindowManager>().ShowDialog(IoC.Get<SplashViewModel>(), null, null);
            Application.ShutdownMode = System.Windows.ShutdownMode.OnLastWindowClose;

            base.OnStartup(sender, e);

            Application.MainWindow.Closing += (s, closingEventArgs) =>
            {
                // A close already cancelled by another handler stays cancelled, and the project
                // explorer is not asked.
                if (closingEventArgs.Cancel)
                {
                    return;
                }

                // A false result from the project explorer cancels the close; a true one makes the
                // shell show its tool panes.
                IoC.Get<IProjectExplorer>().CanClose(result =>
                {
                    if (!result)
                    {
                        closingEventArgs.Cancel = true;
                        return;
                    }

                    IoC.Get<ShellViewModel>().ToggleToolsVisible(true);
                });
            };

        }

        protected override void Configure()
        {
            // Every convention-made binding validates on exceptions, so a property setter that
            // throws shows as a validation error.
            ConventionManager.ApplyValidation = (Binding binding, Type viewModelType, PropertyInfo property) =>
            {
                binding.ValidatesOnExceptions = true;
            };
            base.Configure();
        }

    }
}
