// Stand-in for Gemini's shell, main window and bootstrapper: only the members kBuilder calls.
// The bootstrapper composes the exported parts with MEF (the application's own assembly first) and
// hands them out through IoC; the shell conducts documents, keeps tools and runs each module's
// Initialize and PostInitialize. Docking and layout state do nothing (ShellView.cs draws them).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Services;
using Gemini.Modules.ToolBars;

namespace Gemini.Modules.Shell.ViewModels
{
    [Export(typeof(IShell))]
    public class ShellViewModel : Conductor<IDocument>.Collection.OneActive, IShell
    {
        [ImportMany(typeof(IModule))]
        private IEnumerable<IModule> _modules = Enumerable.Empty<IModule>();

        private ILayoutItem _activeLayoutItem;

        public event EventHandler ActiveDocumentChanging;

        public event EventHandler ActiveDocumentChanged;

        /// <summary>
        /// ShowFloatingWindowsInTaskbar is only stored and nothing here reads it, because this stub
        /// never floats a window; in Gemini, tools can float out of the AvalonDock layout, and this
        /// setting affects those floating windows.
        /// </summary>
        public bool ShowFloatingWindowsInTaskbar { get; set; }

        public IToolBars ToolBars { get; } = new ToolBarsModel();

        public virtual string StateFile => "ApplicationState.bin";

        public bool HasPersistedState => System.IO.File.Exists(StateFile);

        public ILayoutItem ActiveLayoutItem
        {
            get => _activeLayoutItem;
            set
            {
                _activeLayoutItem = value;
                if (value is IDocument document)
                {
                    OpenDocument(document);
                }
                NotifyOfPropertyChange(() => ActiveLayoutItem);
            }
        }

        public IObservableCollection<IDocument> Documents => Items;

        public IObservableCollection<ITool> Tools { get; } = new BindableCollection<ITool>();

        public void ShowTool<TTool>() where TTool : ITool
        {
            ShowTool(IoC.Get<TTool>());
        }

        public void ShowTool(ITool model)
        {
            if (!Tools.Contains(model))
            {
                Tools.Add(model);
            }
            model.IsVisible = true;
            model.IsSelected = true;
            _activeLayoutItem = model;
        }

        public void OpenDocument(IDocument model)
        {
            _ = ActivateItemAsync(model, CancellationToken.None);
        }

        public void CloseDocument(IDocument document)
        {
            _ = DeactivateItemAsync(document, true, CancellationToken.None);
        }

        public void ResetToolsLayout()
        {
            foreach (var tool in Tools)
            {
                tool.IsVisible = true;
            }
        }

        public void Close()
        {
            Application.Current?.MainWindow?.Close();
        }

        public override async Task ActivateItemAsync(IDocument item, CancellationToken cancellationToken = default)
        {
            ActiveDocumentChanging?.Invoke(this, EventArgs.Empty);
            await base.ActivateItemAsync(item, cancellationToken);
            _activeLayoutItem = item;
            ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnInitialize()
        {
            foreach (var module in _modules)
            {
                foreach (var toolType in module.DefaultTools)
                {
                    ShowTool((ITool)IoC.GetInstance(toolType, null));
                }
            }
        }

        protected override Task OnInitializeAsync(CancellationToken cancellationToken)
        {
            foreach (var module in _modules)
            {
                module.PreInitialize();
            }
            foreach (var module in _modules)
            {
                module.Initialize();
            }
            OnInitialize();
            foreach (var module in _modules)
            {
                module.PostInitialize();
            }
            return Task.CompletedTask;
        }

        private sealed class ToolBarsModel : IToolBars
        {
            public bool Visible { get; set; }
        }
    }
}

namespace Gemini.Modules.MainWindow.ViewModels
{
    [Export(typeof(IMainWindow))]
    public class MainWindowViewModel : Conductor<IShell>, IMainWindow
    {
        private WindowState _windowState = WindowState.Normal;
        private double _width = 1000;
        private double _height = 800;
        private string _title = "[Default Title]";
        private ImageSource _icon;

        [Import]
        private IShell _shell;

        public IShell Shell => _shell;

        public WindowState WindowState
        {
            get => _windowState;
            set => Set(ref _windowState, value);
        }

        public double Width
        {
            get => _width;
            set => Set(ref _width, value);
        }

        public double Height
        {
            get => _height;
            set => Set(ref _height, value);
        }

        public string Title
        {
            get => _title;
            set => Set(ref _title, value);
        }

        public ImageSource Icon
        {
            get => _icon;
            set => Set(ref _icon, value);
        }

        protected override Task OnInitializeAsync(CancellationToken cancellationToken)
        {
            return ActivateItemAsync(_shell, cancellationToken);
        }
    }
}

namespace Gemini
{
    public class AppBootstrapper : BootstrapperBase
    {
        private readonly List<Assembly> _priorityAssemblies = new List<Assembly>();

        public AppBootstrapper()
        {
            PreInitialize();
            Initialize();
        }

        protected CompositionContainer Container { get; set; }

        protected virtual bool UseManualAssemblies => false;

        protected virtual void PreInitialize()
        {
            _priorityAssemblies.Add(GetType().Assembly);
        }

        protected virtual IEnumerable<Assembly> LoadManualAssemblies()
        {
            yield return typeof(AppBootstrapper).Assembly;
        }

        protected override IEnumerable<Assembly> SelectAssemblies()
        {
            var assemblies = new List<Assembly> { Assembly.GetEntryAssembly() ?? GetType().Assembly, GetType().Assembly, typeof(AppBootstrapper).Assembly };
            if (UseManualAssemblies)
            {
                assemblies.AddRange(LoadManualAssemblies());
            }
            return assemblies.Distinct();
        }

        protected override void Configure()
        {
            // The priority assemblies (the application's own) are asked first: an import of one
            // export takes theirs, so the application's shell replaces the library's IShell; an
            // import of many takes the exports of both.
            var priorityCatalog = new AggregateCatalog(_priorityAssemblies.Select(a => new AssemblyCatalog(a)));
            var mainCatalog = new AggregateCatalog(AssemblySource.Instance.Where(a => !_priorityAssemblies.Contains(a)).Select(a => new AssemblyCatalog(a)));
            var priorityProvider = new CatalogExportProvider(priorityCatalog);
            var mainProvider = new CatalogExportProvider(mainCatalog);
            Container = new CompositionContainer(priorityProvider, mainProvider);
            priorityProvider.SourceProvider = Container;
            mainProvider.SourceProvider = Container;
            var batch = new CompositionBatch();
            BindServices(batch);
            batch.AddExportedValue(new AggregateCatalog(priorityCatalog, mainCatalog));
            Container.Compose(batch);
        }

        protected virtual void BindServices(CompositionBatch batch)
        {
            batch.AddExportedValue<IWindowManager>(new WindowManager());
            batch.AddExportedValue<IEventAggregator>(new EventAggregator());
            batch.AddExportedValue(Container);
            batch.AddExportedValue(this);
        }

        protected override object GetInstance(Type serviceType, string key)
        {
            var contract = string.IsNullOrEmpty(key) ? AttributedModelServices.GetContractName(serviceType) : key;
            var exports = Container.GetExports<object>(contract).ToList();
            if (exports.Count > 0)
            {
                return exports[0].Value;
            }
            throw new InvalidOperationException($"Could not locate any instances of contract {contract}.");
        }

        protected override IEnumerable<object> GetAllInstances(Type serviceType)
        {
            return Container.GetExportedValues<object>(AttributedModelServices.GetContractName(serviceType));
        }

        protected override void BuildUp(object instance)
        {
            Container.SatisfyImportsOnce(instance);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            base.OnStartup(sender, e);
            IoC.Get<Gemini.Framework.Themes.IThemeManager>();
            DisplayRootViewFor(typeof(IMainWindow));
        }
    }
}
