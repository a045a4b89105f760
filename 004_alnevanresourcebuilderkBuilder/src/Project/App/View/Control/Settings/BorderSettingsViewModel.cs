/*
 * Presents a border control's settings in the inspector, converting the color strings stored on
 * the BorderControlSettings resource into WPF Color values and back. Each setter writes to
 * Resource only when the stored text actually changes, and then calls DirtyNotifyOfPropertyChange.
 * BorderThickness is kept out of the plain property grid. It is edited instead through a
 * ThicknessEditorViewModel that CreateInspectableObjectBuilder places in the general group.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Media;
using Gemini.Modules.Inspector;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings
{
    public sealed class BorderSettingsViewModel: SettingsViewModel<BorderControlSettings>
    {
        /// <summary>
        /// Fixed inspector label; the setter discards whatever is assigned, so the name cannot be
        /// changed.
        /// </summary>
        [ReadOnly(true)]
        public override string Name
        {
            get { return "Border Settings"; }
            set { }
        }

        public Color Background
        {
            get
            {
                // An unset background reads as white. Any non-empty text must be parseable by
                // ColorConverter, which throws on text it cannot read.
                if (string.IsNullOrEmpty(Resource.Background))
                {
                    return Colors.White;
                }

                return (Color)ColorConverter.ConvertFromString(Resource.Background);
            }
            set
            {
                // The comparison is done on the string form. Choosing the same color again, for
                // example opaque red stored as "#FFFF0000", writes nothing and raises no
                // notification.
                if (Resource.Background != value.ToString())
                {
                    Resource.Background = value.ToString();
                    DirtyNotifyOfPropertyChange(nameof(Background));
                }
            }
        }

        [DisplayName("Border Brush")]
        public Color BorderBrush
        {
            get
            {
                // Same fallback as Background: null or empty text is shown as white.
                if (string.IsNullOrEmpty(Resource.BorderBrush))
                {
                    return Colors.White;
                }

                return (Color)ColorConverter.ConvertFromString(Resource.BorderBrush);
            }
            set
            {
                if (Resource.BorderBrush != value.ToString())
                {
                    Resource.BorderBrush = value.ToString();
                    DirtyNotifyOfPropertyChange(nameof(BorderBrush));
                }
            }
        }

        /// <summary>
        /// Hidden from the default grid because the thickness editor added in
        /// CreateInspectableObjectBuilder edits this value instead.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Border Thickness")]
        public string BorderThickness
        {
            get { return Resource.BorderThickness; }
            set
            {
                if (Resource.BorderThickness != value)
                {
                    Resource.BorderThickness = value;
                    DirtyNotifyOfPropertyChange(nameof(BorderThickness));
                }
            }
        }

        public BorderSettingsViewModel(BorderControlSettings borderSettings)
            : base(borderSettings)
        {
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Extends the base builder's general group with a ThicknessEditorViewModel that
            // targets BorderThickness through the property expression.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(
                GeneralCategory,
                g => g.WithEditor<BorderSettingsViewModel, string, ThicknessEditorViewModel>(this, (a => a.BorderThickness), new ThicknessEditorViewModel()));
        }
    }
}
