using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    /// <summary>
    /// Reads the application's theme resources and shows the wait cursor while work runs on the UI
    /// thread.
    /// </summary>
    [Export(typeof(UIService))]
    public sealed class UIService
    {
        private int _busyCount;

        public T GetResource<T>(string key)
        {
            return Application.Current?.TryFindResource(key) is T resource ? resource : default;
        }

        /// <summary>
        /// Shows the wait cursor until the returned scope is disposed; scopes may nest.
        /// </summary>
        public IDisposable SetBusy()
        {
            if (_busyCount++ == 0)
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }
            return new BusyScope(this);
        }

        /// <summary>
        /// Shows the wait cursor until the dispatcher has finished the work queued before idle.
        /// </summary>
        public void SetBusyUntilIdle()
        {
            var busy = SetBusy();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(busy.Dispose));
        }

        private void EndBusy()
        {
            if (--_busyCount == 0)
            {
                Mouse.OverrideCursor = null;
            }
        }

        private sealed class BusyScope : IDisposable
        {
            private UIService _service;

            public BusyScope(UIService service)
            {
                _service = service;
            }

            public void Dispose()
            {
                _service?.EndBusy();
                _service = null;
            }
        }
    }
}
