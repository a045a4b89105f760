using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.ui;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Edits a Margin one side at a time.
    /// </summary>
    public class MarginEditorViewModel : EditorBase<Margin>, ILabelledInspector
    {
        public double Top
        {
            get => Value.Top;

            set
            {
                // Changes the current margin, then assigns a new Margin built from it, so Value is
                // set to a new instance and its change is raised.
                Value.Top = value;
                Value = new Margin(Left, Top, Right, Bottom);
                NotifyOfPropertyChange(nameof(Top));
            }
        }

        public double Left
        {
            get => Value.Left;

            set
            {
                Value.Left = value;
                Value = new Margin(Left, Top, Right, Bottom);
                NotifyOfPropertyChange(nameof(Left));
            }
        }

        public double Right
        {
            get => Value.Right;

            set
            {
                Value.Right = value;
                Value = new Margin(Left, Top, Right, Bottom);
                NotifyOfPropertyChange(nameof(Right));
            }
        }

        public double Bottom
        {
            get => Value.Bottom;

            set
            {
                Value.Bottom = value;
                Value = new Margin(Left, Top, Right, Bottom);
                NotifyOfPropertyChange(nameof(Bottom));
            }
        }

        public override void NotifyOfPropertyChange([CallerMemberName] string propertyName = null)
        {
            // A new Value refreshes all four side properties so the fields show it.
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
