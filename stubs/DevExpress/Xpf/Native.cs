// Stand-in for DevExpress.Xpf.Reports.UserDesigner.Native: only the member kBuilder calls (FindChild, the first
// element of a type in the designer's visual tree).
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
    public static class VisualTreeExtensions
    {
        /// <summary>Searches the visual tree below the element, depth first; null when no element is of the type.</summary>
        public static T FindChild<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                var found = child as T ?? child.FindChild<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
