using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public static class ViewModelExtensions
{
    /// <summary>
    /// The view model a view is bound to: its DataContext, or null when that is of another type.
    /// </summary>
    public static T GetViewModel<T>(this FrameworkElement view) where T : class
    {
        return view.DataContext as T;
    }
}
