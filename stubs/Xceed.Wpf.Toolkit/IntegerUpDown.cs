// Stand-in for Xceed.Wpf.Toolkit's IntegerUpDown: a TextBox holding a whole number, with the
// properties kBuilder's markup sets (Minimum, Maximum, Value); no spinner is drawn.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// The Up and Down keys and the mouse wheel do not change Value in this stub, unlike Xceed's
    /// IntegerUpDown, which steps the value with them.
    /// </summary>
    public class IntegerUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(int?), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(int), typeof(IntegerUpDown), new PropertyMetadata(int.MinValue));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(int), typeof(IntegerUpDown), new PropertyMetadata(int.MaxValue));

        public int? Value
        {
            get => (int?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public int Minimum
        {
            get => (int)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public int Maximum
        {
            get => (int)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            Value = int.TryParse(Text, out var number) ? number : (int?)null;
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            var upDown = (IntegerUpDown)d;
            if (value is int number)
            {
                return number < upDown.Minimum ? upDown.Minimum : number > upDown.Maximum ? upDown.Maximum : number;
            }
            return value;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (IntegerUpDown)d;
            var text = e.NewValue?.ToString() ?? string.Empty;
            if (upDown.Text != text)
            {
                upDown.Text = text;
            }
        }
    }
}
