// Stand-in for DevExpress.Xpf.Editors.ComboBoxEdit: only the members kBuilder calls. EditValueChanging is
// raised before EditValue changes, and a handler that sets IsCancel keeps the old value.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class EditValueChangingEventArgs : RoutedEventArgs
    {
        public object OldValue { get; }

        public object NewValue { get; }

        public bool IsCancel { get; set; }

        public EditValueChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }

    public delegate void EditValueChangingEventHandler(object sender, EditValueChangingEventArgs e);

    public class ComboBoxEdit : Control
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            nameof(EditValue), typeof(object), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, coerceEditValue));

        public event EditValueChangingEventHandler EditValueChanging;

        public object EditValue
        {
            get => GetValue(EditValueProperty);
            set => SetValue(EditValueProperty, value);
        }

        private static object coerceEditValue(DependencyObject d, object baseValue)
        {
            var edit = (ComboBoxEdit)d;
            var current = edit.GetValue(EditValueProperty);
            if (Equals(current, baseValue) || edit.EditValueChanging == null)
            {
                return baseValue;
            }
            var args = new EditValueChangingEventArgs(current, baseValue);
            edit.EditValueChanging(edit, args);
            return args.IsCancel ? current : baseValue;
        }
    }
}
