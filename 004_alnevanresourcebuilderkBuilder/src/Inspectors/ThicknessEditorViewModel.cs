/*
 * Inspector editor that presents a string value as four thickness sides. Setting any side rebuilds
 * the string from all four sides. When a change to Value is announced, the string is parsed back
 * into the sides and all four sides are announced too. The sides are stored only in fields, so the
 * string and the sides stay in step through these two conversions.
 */
using Gemini.Modules.Inspector.Inspectors;

using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class ThicknessEditorViewModel : EditorBase<string>, ILabelledInspector
    {
        private double _top;
        private double _left;
        private double _right;
        private double _bottom;
        /// <summary>
        /// Used to parse the string culture-independently, so a dot is always the decimal
        /// separator.
        /// </summary>
        private ThicknessConverter _thicknessConverter = new ThicknessConverter();

        public double Top
        {
            get { return _top; }
            set
            {
                _top = value;
                // Value is rebuilt before the side itself is announced.
                UpdateValue();
                NotifyOfPropertyChange(() => Top);
            }
        }

        public double Left
        {
            get { return _left; }

            set
            {
                _left = value;
                UpdateValue();
                NotifyOfPropertyChange(() => Left);
            }
        }

        public double Right
        {
            get { return _right; }

            set
            {
                _right = value;
                UpdateValue();
                NotifyOfPropertyChange(() => Right);
            }
        }

        public double Bottom
        {
            get { return _bottom; }

            set
            {
                _bottom = value;
                UpdateValue();
                NotifyOfPropertyChange(() => Bottom);
            }
        }

        private void UpdateValue()
        {
            // Thickness text is comma-separated in Left, Top, Right, Bottom order; commas become
            // spaces, so sides 1, 2, 3, 4 give "1 2 3 4".
            Value = new Thickness(Left, Top, Right, Bottom).ToString().Replace(',', ' ');
        }

        private void ConvertValue()
        {
            // A null value leaves the current sides unchanged.
            if (Value == null)
                return;

            // The converter accepts one, two or four numbers. Other input leaves the sides as they were.
            Thickness thickness;
            try
            {
                thickness = (Thickness)_thicknessConverter.ConvertFromInvariantString(Value);
            }
            catch (Exception)
            {
                return;
            }
            // Writes the fields rather than the properties, so parsing does not call UpdateValue
            // and rewrite Value.
            _top = thickness.Top;
            _left = thickness.Left;
            _right = thickness.Right;
            _bottom = thickness.Bottom;
        }

        /// <summary>
        /// Catches change notices for Value, however they are raised, and syncs the sides from the
        /// string first.
        /// </summary>
        public override void NotifyOfPropertyChange([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(Value))
            {
                ConvertValue();
                NotifyOfPropertyChange(() => Left);
                NotifyOfPropertyChange(() => Top);
                NotifyOfPropertyChange(() => Right);
                NotifyOfPropertyChange(() => Bottom);
            }

            // The original notification is still passed to the base in every case, after the four
            // sides are announced.
            base.NotifyOfPropertyChange(propertyName);
        }
    }
}
