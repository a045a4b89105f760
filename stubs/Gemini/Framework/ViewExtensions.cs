// Stand-in for Gemini's FindChild helper (Gemini.Framework): finds a named element in the view of a
// view-aware model, or below a given element.
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;

namespace Gemini.Framework
{
    public static class ViewExtensions
    {
        public static FrameworkElement FindChild(this object root, string childName)
        {
            var element = root is IViewAware viewAware ? viewAware.GetView(null) as DependencyObject : root as DependencyObject;
            if (element == null)
            {
                return null;
            }
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is FrameworkElement named && named.Name == childName)
                {
                    return named;
                }
                var found = child.FindChild(childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
