/*
 * Wraps a window handle in a HostControl so a binding can place it in the visual tree. The
 * converter keeps the control it last returned and disposes it on the next conversion, so one
 * instance owns at most one live host.
 */
using System;

using System.Windows;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Converts a Win32Window containing handle to a host control.
    /// </summary>
    public class HandleToFrameworkElementConverter : IValueConverter
    {
        private Controls.HostControl _currentHostControl;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (_currentHostControl != null)
            {
                _currentHostControl.Dispose();
                _currentHostControl = null;
            }

            if (value is System.IntPtr handle)
            {
                if (handle != System.IntPtr.Zero)
                {
                    _currentHostControl = new Controls.HostControl(handle);

                    return _currentHostControl;
                }
            }

            // A zero handle, or a value that is not an IntPtr, yields UnsetValue, so the binding
            // uses its fallback.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;
    }
}
