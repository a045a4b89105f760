/*
 * Holds one anchor section's label and name, where setting the label also rebuilds the name, and
 * writes or reads both as attributes of an AnchorSection XML element. Label changes flow into
 * Name, so during Hydrate the label is applied last and usually overrides the stored name.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public sealed class AnchorSectionViewModel : ViewModel, IHandleXml
    {
        private string _name = string.Empty;
        private string _label = string.Empty;
        public override string Name
        {
            get => _name;
            set
            {
                // Equal assignments are ignored, so the instance is not marked dirty and no change
                // notification fires.
                if (_name != value)
                {
                    _name = value;
                    DirtyNotifyOfPropertyChange();
                }
            }

        }

        public string Label
        {
            get => _label;
            set
            {
                if (_label != value)
                {
                    _label = value;
                    // Spaces become underscores, so Label "New Anchor Section" gives Name
                    // "AnchorSectionNew_Anchor_Section". Because Name goes through its own setter,
                    // both properties raise notifications.
                    Name = "AnchorSection" + value.Replace(' ', '_');
                    DirtyNotifyOfPropertyChange();
                }
            }

        }

        public void Persist(XElement element)
        {
            var anchorSectionElement = new XElement("AnchorSection");
            anchorSectionElement.AddAttribute(nameof(Name), Name);
            anchorSectionElement.AddAttribute(nameof(Label), Label);
            
            element.Add(anchorSectionElement);
        }

        public void Hydrate(XElement element)
        {
            // Elements with any other name are ignored and leave the current values unchanged.
            if (element.Name != "AnchorSection")
            {
                return;
            }
            Name = element.GetString(nameof(Name), string.Empty);
            // Name is set first, then overwritten by the label-derived name. The stored Name
            // survives only when the label equals the current one, for example an empty label on a
            // new instance.
            Label = element.GetString(nameof(Label), string.Empty);
        }

        public void AllHydrated()
        {
            // NOP
        }
    }
}
