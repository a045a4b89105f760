/*
 * Holds one anchor section's label and a section name derived from it, checks that name through
 * the shell's application service, and reads and writes both as an AnchorSection XML element.
 * Setting Label rebuilds Name, so every label change runs the name check. Hydrate sets Name before
 * Label, so the name derived from the stored label replaces the stored name.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public sealed class AnchorSectionViewModel : ViewModel, IHandleXml, ICanNavigationMoveNext
    {
        public AnchorSectionViewModel() { }

        private string _name = string.Empty;
        public override string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // The new value is stored before it is checked, so after the exception Name still
                // returns the rejected value and CanNavigationMoveNext reads false.
                if (_name != value)
                {
                    _name = value;
                    if (ViewModel.Shell.ApplicationService.IsValidName(_name, Array.Empty<char>()) == false)
                    {
                        NotifyOfPropertyChange("ICanNavigationMoveNext");
                        throw new Exception("Invalid Section Name");
                    }
                    NotifyOfPropertyChange("Name");
                }
            }
        }

        string _label = string.Empty;
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                if (_label != value)
                {
                    _label = value;

                    // Example: label "Site Works" gives the name "AnchorSectionSite_Works". Only
                    // spaces are replaced, so other characters reach the Name setter's check and
                    // may make it throw.
                    Name = "AnchorSection" + value.Replace(' ', '_');
                    NotifyOfPropertyChange("Label");
                }
            }
        }

        public bool CanNavigationMoveNext => ViewModel.Shell.ApplicationService.IsValidName(Name, Array.Empty<char>());

        public void Persist(XElement element)
        {
            var anchorSection = new XElement("AnchorSection");
            anchorSection.AddAttribute("Name", this.Name);
            anchorSection.AddAttribute("Label", this.Label);

            element.Add(anchorSection);
        }

        public void Hydrate(XElement element)
        {
            // Elements with any other name are ignored, and Name and Label keep their current
            // values.
            if (element.Name != "AnchorSection")
                return;

            this.Name = element.GetString("Name", string.Empty);
            this.Label = element.GetString("Label", string.Empty);
        }

        public void AllHydrated()
        {
        }
    }
}
