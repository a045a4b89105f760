/*
 * Manages the ordered anchor sections held in Children and tracks the selected one, so the primary
 * entity's attributes can be assigned to sections. Activation makes sure at least one section
 * exists and copies the primary entity's attributes into Fields. Any attribute whose section is
 * unset or no longer present is moved to the selected section, both on activation and on removal.
 * The selected section's PropertyChanged is relayed so the Can* bindings refresh. Navigation
 * checks and finish calls go to the children, and the sections are saved under an AnchorSections
 * element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public class AnchorSectionsViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
    {
        public AnchorSectionsViewModel()
        {
        }

        public override string Name { get { return "Anchor Sections"; } set { } }

        private AnchorSectionViewModel _selectedAnchorSection;
        public AnchorSectionViewModel SelectedAnchorSection
        {
            get
            {
                return _selectedAnchorSection;
            }
            set
            {
                // Detach from the previous section before switching, so only the current selection
                // relays its changes.
                if (_selectedAnchorSection != null)
                    _selectedAnchorSection.PropertyChanged -= OnAnchorSectionPropertyChanged;
                _selectedAnchorSection = value;
                NotifyOfPropertyChange("SelectedAnchorSection");
                NotifyOfPropertyChange("CanAddAnchorSection");
                NotifyOfPropertyChange("CanRemoveAnchorSection");
                NotifyOfPropertyChange("CanMoveUp");
                NotifyOfPropertyChange("CanMoveDown");

                if (_selectedAnchorSection != null)
                    _selectedAnchorSection.PropertyChanged += OnAnchorSectionPropertyChanged;
            }
        }

        public OwnerObservableCollection<EntityAttributeViewModel> Fields { get; private set; } = new OwnerObservableCollection<EntityAttributeViewModel>();

        protected override void OnActivate()
        {
            // An empty list, on the first visit or when Hydrate found no sections, gets one
            // default section; otherwise the first section is selected.
            if (this.Children.Count == 0)
            {
                this.AddAnchorSection();
            }
            else
            {
                this.SelectedAnchorSection = this.GetChildren<AnchorSectionViewModel>().First();
            }

            // Walks up to the navigation prompt, then down to the first AddEntitiesViewModel and
            // its primary entity. First throws if any of these is missing.
            var attributes = this.GetParentViewModel<NavigationPromptViewModel>()
                .GetChildren<AddEntitiesViewModel>().First()
                .GetChildren<AddEntityViewModel>().First(e => e.IsPrimary)
                .GetChildren<EntityAttributeViewModel>();
            this.Fields.Clear();
            foreach (var attribute in attributes)
            {
                // An attribute with no section, or with a section that was removed or replaced by
                // Hydrate, falls back to the selected section.
                if (attribute.AnchorSection == default || !this.GetChildren<AnchorSectionViewModel>().Contains(attribute.AnchorSection))
                    attribute.AnchorSection = this.SelectedAnchorSection;
                this.Fields.Add(attribute);

            }

            base.OnActivate();
        }

        public bool CanAddAnchorSection => true;
        public void AddAnchorSection()
        {
            var newSection = new AnchorSectionViewModel();
            // Setting the label before the section is added also sets Name to
            // AnchorSectionNew_Anchor_Section.
            newSection.Label = "New Anchor Section";
            this.Children.Add(newSection);
            this.SelectedAnchorSection = newSection;
            // The very first section is relabelled Details, which gives it the name
            // AnchorSectionDetails that CanRemoveAnchorSection protects.
            if (this.Children.Count == 1)
            {
                newSection.Label = "Details";
            }
        }

        public bool CanMoveUp => this.SelectedAnchorSection != null && this.Children.IndexOf(this.SelectedAnchorSection) > 0;

        public bool CanMoveDown => this.SelectedAnchorSection != null && this.Children.IndexOf(this.SelectedAnchorSection) < this.Children.Count - 1;

        /// <summary>
        /// Needs at least two sections and refuses the section named AnchorSectionDetails, so this
        /// command never empties the list.
        /// </summary>
        public bool CanRemoveAnchorSection => this.Children.Count > 1 && this.SelectedAnchorSection.Name != "AnchorSectionDetails";
        public void RemoveAnchorSection()
        {
            var selectedSection = this.SelectedAnchorSection;
            var index = this.Children.IndexOf(selectedSection);
            this.Children.Remove(selectedSection);
            // When the last item is removed, index equals the new count, so it steps back one.
            // Example: removing index 2 of three selects index 1.
            if (index == this.Children.Count)
                index--;
            this.SelectedAnchorSection = (AnchorSectionViewModel)this.Children[index];

            // Attributes that pointed at the removed section move to the newly selected one.
            foreach (var attribute in this.Fields)
            {
                if (!this.GetChildren<AnchorSectionViewModel>().Contains(attribute.AnchorSection))
                    attribute.AnchorSection = this.SelectedAnchorSection;
            }
        }

        public void MoveUp()
        {
            var index = this.Children.IndexOf(this.SelectedAnchorSection);
            this.Children.Move(index, index - 1);
            // A move does not change the selection, so the up and down availability is raised here
            // by hand.
            NotifyOfPropertyChange("CanMoveUp");
            NotifyOfPropertyChange("CanMoveDown");
        }

        public void MoveDown()
        {
            var index = this.Children.IndexOf(this.SelectedAnchorSection);
            this.Children.Move(index, index + 1);
            NotifyOfPropertyChange("CanMoveUp");
            NotifyOfPropertyChange("CanMoveDown");
        }

        private void OnAnchorSectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("CanAddAnchorSection");
            NotifyOfPropertyChange("CanNavigationMoveNext");
        }

        public bool CanNavigationMoveNext
        {
            get
            {
                // Every child that implements the interface must allow moving next; with no such
                // children the result is true.
                foreach (var canMoveNext in this.GetChildren<ICanNavigationMoveNext>())
                {
                    if (canMoveNext != null && !canMoveNext.CanNavigationMoveNext)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Always returns false; BeforeFinish and Finish only pass the call on to the children.
        /// </summary>
        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        bool IFinishNavigation.BeforeFinish()
        {
            foreach (var child in this.GetChildren<IFinishNavigation>())
            {
                // Stops at the first child that refuses.
                if (!child.BeforeFinish())
                    return false;
            }
            return true;
        }

        void IFinishNavigation.Finish()
        {
            foreach (var child in this.GetChildren<IFinishNavigation>())
            {
                child.Finish();
            }
        }

        public void Persist(XElement element)
        {
            var anchorSections = new XElement("AnchorSections");
            foreach (IHandleXml child in this.GetChildren<IHandleXml>())
            {
                child.Persist(anchorSections);
            }
            element.Add(anchorSections);
        }

        public void Hydrate(XElement element)
        {
            // Existing sections are cleared even when no AnchorSections element is present, which
            // leaves the list empty for OnActivate to refill.
            this.Children.Clear();

            var anchorSections = element.Element("AnchorSections");
            if (anchorSections == null)
                return;

            foreach (var anchorSection in anchorSections.Elements())
            {
                // Child elements with other names are skipped.
                if (anchorSection.Name == "AnchorSection")
                {
                    var newAnchorSection = new AnchorSectionViewModel();
                    newAnchorSection.Hydrate(anchorSection);
                    this.Children.Add(newAnchorSection);
                }
            }
        }

        public void AllHydrated()
        {
        }
    }
}
