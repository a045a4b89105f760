/*
 * Date and time editor that hides the time part when the bound property carries a DateAttribute.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Inspectors.Attributes;
using System;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {
    public class DateTimeEditorViewModel : EditorBase<DateTime>, ILabelledInspector {

        private bool _showTime = true;
        public bool ShowTime {
            get { return _showTime; }
            set {
                // Raises a notification only when the value actually changes.
                if (_showTime != value) {
                    _showTime = value;
                    NotifyOfPropertyChange(nameof(ShowTime));
                }
            }
        }

        protected override void OnBoundPropertyDescriptorChanged() {
            // Checked again on every rebinding, before the base call. With no descriptor, ShowTime
            // keeps its previous value.
            if(BoundPropertyDescriptor != null) {
                this.ShowTime = !BoundPropertyDescriptor.PropertyDescriptor.Attributes.OfType<DateAttribute>().Any();
            }

            base.OnBoundPropertyDescriptorChanged();
        }

        public DateTimeEditorViewModel() {
        }
    }
}
