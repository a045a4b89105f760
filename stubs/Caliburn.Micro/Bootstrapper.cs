// Stand-in for Caliburn.Micro's BootstrapperBase (WPF part): only the members kBuilder and Gemini
// use. Initialize sets the WPF platform provider, hooks the application's Startup and Exit, wires
// IoC to the overrides (GetInstance, GetAllInstances, BuildUp) and calls Configure; Startup calls
// OnStartup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Caliburn.Micro
{
    public abstract class BootstrapperBase
    {
        private bool _isInitialized;

        protected BootstrapperBase(bool useApplication = true)
        {
            UseApplication = useApplication;
        }

        protected bool UseApplication { get; }

        protected Application Application { get; private set; }

        public void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }
            _isInitialized = true;
            PlatformProvider.Current = new XamlPlatformProvider();
            if (UseApplication)
            {
                Application = Application.Current;
                Application.Startup += OnStartup;
                Application.Exit += OnExit;
                Application.DispatcherUnhandledException += OnUnhandledException;
            }
            AssemblySource.AddRange(SelectAssemblies());
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
            Configure();
        }

        /// <summary>
        /// This stub logs here; in Caliburn.Micro, Configure, OnStartup, OnExit,
        /// OnUnhandledException and BuildUp all have empty bodies.
        /// </summary>
        protected virtual void Configure()
        {
            LogManager.GetLog(GetType()).Info("Configuring {0}", GetType().Name);
        }

        /// <summary>
        /// This stub picks the entry assembly and falls back to the bootstrapper's own, while
        /// Caliburn.Micro returns only the bootstrapper's assembly.
        /// </summary>
        protected virtual IEnumerable<Assembly> SelectAssemblies()
        {
            return new[] { Assembly.GetEntryAssembly() ?? GetType().Assembly };
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void BuildUp(object instance)
        {
            LogManager.GetLog(GetType()).Info("No build-up for {0}", instance);
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
            LogManager.GetLog(GetType()).Info("Started with {0} argument(s)", e.Args.Length);
        }

        protected virtual void OnExit(object sender, EventArgs e)
        {
            LogManager.GetLog(GetType()).Info("Exited");
        }

        protected virtual void OnUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            LogManager.GetLog(GetType()).Error(e.Exception);
        }

        protected void DisplayRootViewFor(Type viewModelType, IDictionary<string, object> settings = null)
        {
            IoC.Get<IWindowManager>().ShowWindow(IoC.GetInstance(viewModelType, null), null, settings);
        }
    }

    public static class AssemblySource
    {
        public static List<Assembly> Instance { get; } = new List<Assembly>();

        public static void AddRange(IEnumerable<Assembly> assemblies)
        {
            // This stub skips assemblies already listed, while Caliburn.Micro's AddRange on its
            // collection adds every one it is given.
            foreach (var assembly in assemblies.Where(a => !Instance.Contains(a)))
            {
                Instance.Add(assembly);
            }
        }
    }
}
