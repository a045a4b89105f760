// Stand-in for Caliburn.Micro's XamlPlatformProvider (WPF part): only what kBuilder and the report
// process call. Work for the UI thread runs on the dispatcher of the thread that made the provider;
// a screen closes through its conductor, else its window: by DialogResult when shown modally.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    public class XamlPlatformProvider : DefaultPlatformProvider
    {
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        /// <summary>
        /// The windows that WindowManager.ShowDialog has open.
        /// </summary>
        internal static readonly HashSet<Window> ShownModally = new HashSet<Window>();

        public override bool InDesignMode => DesignerProperties.GetIsInDesignMode(new DependencyObject());

        public override void BeginOnUIThread(Action action)
        {
            _dispatcher.BeginInvoke(action);
        }

        public override Task OnUIThreadAsync(Func<Task> action)
        {
            return _dispatcher.InvokeAsync(action).Task.Unwrap();
        }

        public override void OnUIThread(Action action)
        {
            if (_dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _dispatcher.Invoke(action);
            }
        }

        public override Func<CancellationToken, Task> GetViewCloseAction(object viewModel, ICollection<object> views, bool? dialogResult)
        {
            var window = views.OfType<Window>().FirstOrDefault();
            if (window == null || viewModel is IChild { Parent: IConductor })
            {
                return base.GetViewCloseAction(viewModel, views, dialogResult);
            }
            return cancellationToken =>
            {
                if (dialogResult != null && ShownModally.Contains(window))
                {
                    window.DialogResult = dialogResult;
                }
                else
                {
                    window.Close();
                }
                return Task.CompletedTask;
            };
        }
    }
}
