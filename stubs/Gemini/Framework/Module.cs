// Stand-in for Gemini's modules (Gemini.Framework): only the members kBuilder calls. A module reads
// the shell and main window from the container; the bootstrapper's shell calls Initialize and
// PostInitialize on each exported module.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using Caliburn.Micro;
using Gemini.Framework.Services;

namespace Gemini.Framework
{
    /// <summary>
    /// Modules offer resource dictionaries, documents and tools, plus three start-up steps;
    /// ModuleBase yields none, gets the shell and main window from imports or IoC, and sets
    /// Initializing until PostInitialize.
    /// </summary>
    public interface IModule
    {
        IEnumerable<ResourceDictionary> GlobalResourceDictionaries { get; }

        IEnumerable<IDocument> DefaultDocuments { get; }

        IEnumerable<Type> DefaultTools { get; }

        void PreInitialize();

        void Initialize();

        void PostInitialize();
    }

    public abstract class ModuleBase : IModule
    {
        [Import]
        private IMainWindow _mainWindow;

        [Import]
        private IShell _shell;

        protected IMainWindow MainWindow => _mainWindow ??= IoC.Get<IMainWindow>();

        protected IShell Shell => _shell ??= IoC.Get<IShell>();

        public virtual IEnumerable<ResourceDictionary> GlobalResourceDictionaries
        {
            get { yield break; }
        }

        public virtual IEnumerable<IDocument> DefaultDocuments
        {
            get { yield break; }
        }

        public virtual IEnumerable<Type> DefaultTools
        {
            get { yield break; }
        }

        public virtual void PreInitialize()
        {
            Initializing = true;
        }

        public virtual void Initialize()
        {
            Initializing = true;
        }

        public virtual void PostInitialize()
        {
            Initializing = false;
        }

        protected bool Initializing { get; private set; }
    }
}
