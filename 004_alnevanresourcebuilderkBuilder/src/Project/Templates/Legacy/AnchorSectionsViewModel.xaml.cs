/*
 * Manages the ordered list of anchor sections in a navigation step: adding, removing, reordering
 * and selecting them, and saving or loading them under an AnchorSections XML element. On
 * activation it makes sure at least one section exists and selects one. It then loads the primary
 * entity's attribute fields and reassigns each field with no anchor section, or one no longer in
 * the list, to the selected section. The Can* properties guard the commands and are refreshed
 * whenever the selection or the order changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public class AnchorSectionsViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
    {
        private AnchorSectionViewModel _selectedAnchorSection;

        /// <summary>
        /// Fixed display name; assignments are ignored.
        /// </summary>
        public override string Name
        {
            get => "Anchor Sections";
            set { }
        }

        public AnchorSectionViewModel SelectedAnchorSection
        {
            get => _selectedAnchorSection;
            set
            {
                // Only the selected section is subscribed, so edits to other sections raise no
                // notifications here.
                if (_selectedAnchorSection != null)
                {
                    _selectedAnchorSection.PropertyChanged -= OnAnchorSectionPropertyChanged;
                }

                _selectedAnchorSection = value;
                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(() => CanAddAnchorSection);
                NotifyOfPropertyChange(() => CanRemoveAnchorSection);
                NotifyOfPropertyChange(() => CanMoveUp);
                NotifyOfPropertyChange(() => CanMoveDown);

                if (_selectedAnchorSection != null)
                {
                    _selectedAnchorSection.PropertyChanged += OnAnchorSectionPropertyChanged;
                }
            }
        }

        public bool CanAddAnchorSection => true;

        public bool CanMoveUp
        {
            get
            {
                if (SelectedAnchorSection == null)
                {
                    return false;
                }

                // Index 0 is the top, so the first section cannot move up.
                var idx = Children.IndexOf(SelectedAnchorSection);
                return idx > 0;
            }
        }
        public bool CanMoveDown
        {
            get
            {
                if (SelectedAnchorSection == null)
                {
                    return false;
                }

                var idx = Children.IndexOf(SelectedAnchorSection);
                return idx < Children.Count - 1;
            }
        }

        /// <summary>
        /// The first default section gets the label "Details", which gives the name
        /// "AnchorSectionDetails". Sections with that name can't be removed, and neither can the
        /// last remaining section.
        /// </summary>
        public bool CanRemoveAnchorSection => Children.Count > 1 && SelectedAnchorSection.Name != "AnchorSectionDetails";

        public bool CanNavigationMoveNext => true;
        /// <summary>
        /// Attribute fields of the primary entity, refilled each time this step is activated.
        /// </summary>
        public OwnerObservableCollection<EntityAttributeViewModel> Fields { get; private set; } = new OwnerObservableCollection<EntityAttributeViewModel>();


        public AnchorSectionsViewModel()
        {

        }

        /// <summary>
        /// Loaded documents hydrate Children before activation, so a saved list is kept and only a
        /// new or empty document gets a default section.
        /// </summary>
        protected override void OnActivate()
        {
            // if this is a new documentbuilder create default anchors
            if (Children.Count == 0)
            {
                AddAnchorSection();
            }
            // select the first anchor section
            else
            {
                SelectedAnchorSection = this.GetChildren<AnchorSectionViewModel>().First();
            }

            // Update fields
            var entity = GetParentViewModel<NavigationPromptViewModel>()
                        .GetChildren<AddEntitiesViewModel>().First()
                        .GetChildren<AddEntityViewModel>().First(e => e.IsPrimary);
            var fields = entity.GetChildren<EntityAttributeViewModel>().ToList();

            Fields.Clear();

            foreach (var field in fields)
            {
                if (field.AnchorSection == null)
                {
                    field.AnchorSection = SelectedAnchorSection;
                }
                else if (!this.GetChildren<AnchorSectionViewModel>().Contains(field.AnchorSection))
                {
                    field.AnchorSection = SelectedAnchorSection; 
                }

                Fields.Add(field);
            }

            base.OnActivate();
        }


        /// <summary>
        /// Added at the end and selected, so CanMoveDown is false right away.
        /// </summary>
        public void AddAnchorSection()
        {
            var anchorSection = new AnchorSectionViewModel() { Label = "New Anchor Section" };
            Children.Add(anchorSection);
            SelectedAnchorSection = anchorSection;
            // When this is the first section, it is relabelled so its name becomes
            // "AnchorSectionDetails", which CanRemoveAnchorSection protects.
            if (Children.Count == 1)
            {
                anchorSection.Label = "Details";
            }


        }

        public void RemoveAnchorSection()
        {
            var anchorSection = SelectedAnchorSection;
            var selectedIndex = Children.IndexOf(anchorSection);
            Children.Remove(anchorSection);

            // Removing the last item leaves the index one past the end. For example, removing
            // index 2 of 3 leaves 2 items, so the index becomes 1 and the new last item is
            // selected.
            if (selectedIndex == Children.Count)
            {
                selectedIndex--;
            }

            SelectedAnchorSection = (AnchorSectionViewModel)Children[selectedIndex];

            // Fields that pointed to the removed section move to the newly selected one.
            foreach (var field in Fields)
            {
                if (!this.GetChildren<AnchorSectionViewModel>().Contains(field.AnchorSection))
                {
                    field.AnchorSection = SelectedAnchorSection;
                }
            }         
        }

        public void MoveUp()
        {
            // Relies on CanMoveUp having ensured an index above 0. Move keeps the same instance
            // selected, so the flags are refreshed by hand.
            var fromIdx = Children.IndexOf(SelectedAnchorSection);
            Children.Move(fromIdx, fromIdx - 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        public void MoveDown()
        {
            var fromIdx = Children.IndexOf(SelectedAnchorSection);
            Children.Move(fromIdx, fromIdx + 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        /// <summary>
        /// Raised only by the currently selected section, because of the subscription in
        /// SelectedAnchorSection.
        /// </summary>
        private void OnAnchorSectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanAddAnchorSection);
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        /// <summary>
        /// This step never finishes the navigation itself.
        /// </summary>
        bool IFinishNavigation.FinishNavigation() => false;

        bool IFinishNavigation.BeforeFinish()
        {
            // Stops at the first child that declines and returns false without asking the rest.
            foreach (var child in this.GetChildren<IFinishNavigation>())
            {
                if (!child.BeforeFinish())
                {
                    return false;
                }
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
        /// <summary>
        /// Each child that implements IHandleXml appends its own element inside a single
        /// AnchorSections wrapper, which Hydrate reads back in the same order.
        /// </summary>
        public void Persist(System.Xml.Linq.XElement element)
        {
            var anchorSectionsElement = new System.Xml.Linq.XElement("AnchorSections");
            foreach (var child in this.GetChildren<IHandleXml>())
            {
                child.Persist(anchorSectionsElement);
            }

            element.Add(anchorSectionsElement);
        }

        public void Hydrate(System.Xml.Linq.XElement element)
        {

            // Cleared before the lookup, so a document with no AnchorSections element leaves an
            // empty list, which OnActivate then fills with the default section.
            Children.Clear();

            var anchorSectionsElement = element.Element("AnchorSections");

            if (anchorSectionsElement == null)
            {
                return;
            }

            foreach (var anchorSectionElement in anchorSectionsElement.Elements())
            {
                // Only AnchorSection children are read; other elements are skipped.
                if (anchorSectionElement.Name == "AnchorSection")
                {
                    var anchorSectioView = new AnchorSectionViewModel();
                    anchorSectioView.Hydrate(anchorSectionElement);
                    Children.Add(anchorSectioView);
                }
            }
        }

        public void AllHydrated()
        {
        }
    }

}
