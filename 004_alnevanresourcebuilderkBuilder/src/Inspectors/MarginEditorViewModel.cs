/*
 * Edits a Margin through four numeric side properties. Each side setter replaces Value with a new
 * Margin that differs only in that side. Any Value change re-raises all four sides so bound fields
 * stay in step.
 */
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.ui;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class MarginEditorViewModel : EditorBase<Margin>, ILabelledInspector
    {
        public double Top
        {
            get => Value.Top;

            set
            {
                // Assigns a new Margin built from the current one with the new side, so Value is
                // set to a new instance and its change is raised.
                Value = new Margin(Left, value, Right, Bottom);
                NotifyOfPropertyChange(nameof(Top));
            }
        }

        public double Left
        {
            get => Value.Left;

            set
            {
                Value = new Margin(value, Top, Right, Bottom);
                NotifyOfPropertyChange(nameof(Left));
            }
        }

        public double Right
        {
            get => Value.Right;

            set
            {
                Value = new Margin(Left, Top, value, Bottom);
                NotifyOfPropertyChange(nameof(Right));
            }
        }

        public double Bottom
        {
            get => Value.Bottom;

            set
            {
                Value = new Margin(Left, Top, Right, value);
                NotifyOfPropertyChange(nameof(Bottom));
            }
        }

        public override void NotifyOfPropertyChange([CallerMemberName] string propertyName = null)
        {
            // The lambda overloads raise the side names, not Value, so this branch does not
            // recurse. Example: Margin(1,2,3,4) with Top set to 10 becomes Margin(1,10,3,4), and
            // all four sides are raised.
            if (propertyName == nameof(Value))
            {
                NotifyOfPropertyChange(() => Left);
                NotifyOfPropertyChange(() => Top);
                NotifyOfPropertyChange(() => Right);
                NotifyOfPropertyChange(() => Bottom);
            }

            base.NotifyOfPropertyChange(propertyName);
        }
    }
}
