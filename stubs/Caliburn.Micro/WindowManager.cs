// Stand-in for Caliburn.Micro's IWindowManager and WindowManager (WPF part): only the members
// kBuilder calls. A model is shown in a Window: its located view, or a Window holding it, bound to
// the model, activated before it opens and closed with it.
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);

        void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }

    public class WindowManager : IWindowManager
    {
        public virtual bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            var window = CreateWindow(rootModel, true, context, settings);
            XamlPlatformProvider.ShownModally.Add(window);
            try
            {
                return window.ShowDialog();
            }
            finally
            {
                XamlPlatformProvider.ShownModally.Remove(window);
            }
        }

        public virtual void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            CreateWindow(rootModel, false, context, settings).Show();
        }

        protected virtual Window CreateWindow(object rootModel, bool isDialog, object context, IDictionary<string, object> settings)
        {
            var view = ViewLocator.LocateForModel(rootModel, null, context);
            var window = view as Window ?? new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
            if (isDialog && window != Application.Current?.MainWindow && Application.Current?.MainWindow?.IsLoaded == true)
            {
                window.Owner = Application.Current.MainWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            ViewModelBinder.Bind(rootModel, window, context);
            // This stub copies DisplayName once, so later changes never reach the title;
            // Caliburn.Micro instead binds Title to DisplayName.
            if (rootModel is IHaveDisplayName named && string.IsNullOrEmpty(window.Title))
            {
                window.Title = named.DisplayName;
            }
            foreach (var setting in settings ?? new Dictionary<string, object>())
            {
                window.GetType().GetProperty(setting.Key)?.SetValue(window, setting.Value);
            }
            if (rootModel is IActivate activate)
            {
                _ = activate.ActivateAsync(CancellationToken.None);
            }
            if (rootModel is IDeactivate deactivate)
            {
                // This stub only deactivates the model after the window has closed;
                // Caliburn.Micro's window conductor also asks IGuardClose before closing and
                // closes the window when the model closes itself.
                window.Closed += (s, e) => _ = deactivate.DeactivateAsync(true, CancellationToken.None);
            }
            return window;
        }
    }
}
