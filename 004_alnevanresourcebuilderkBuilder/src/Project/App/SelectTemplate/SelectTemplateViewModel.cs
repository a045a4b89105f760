/*
 * View model for a select template resource in the project tree. It exposes the name, reference
 * and qualifiers to the inspector and holds a child collection of attributes built from the
 * resource's Select entries. Each setter writes straight to the wrapped resource and marks the
 * model dirty only when the value changes. The display name comes from Name, falls back to Ref,
 * and gains a prefix when the template sits under an attribute. The tree menu offers Remove on the
 * template and Add Attribute on its attribute collection.
 */
using Gemini.Modules.Inspector;
using alnevan.galnelio.data;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.SelectTemplate
{
    public class SelectTemplateViewModel : InheritedViewModel<alnevan.galnelio.data.SelectTemplate>, ICloneableViewModel
    {
        public override string Name
        {
            get
            {
                return Resource.Name;
            }
            set
            {
                if (Resource.Name != value)
                {
                    // Invalid names throw before the resource is touched, so the old name stays in
                    // place.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    // Assigned after Resource.Name because the DisplayName setter recomputes from
                    // Name and must see the new value.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override string DisplayName
        {
            get
            {
                if (GetParentViewModel<AttributeViewModel>() != null)
                {
                    // Under an attribute the name is wrapped, e.g. a template named Color shows as
                    // SelectTemplate (Color).
                    return $"SelectTemplate ({base.DisplayName})";
                }
                else
                    return base.DisplayName;
            }
            set
            {
                var parent = GetParentViewModel<AttributeViewModel>();
                // The assigned value is ignored; the name is recomputed from Name, or from Ref
                // when Name is null or empty.
                if (!string.IsNullOrEmpty(Name))
                    base.DisplayName = Name;
                else
                    base.DisplayName = Ref;
            }
        }

        public override Uri IconSource
        {
            get
            {
                // Local and inherited templates get different tree icons.
                if (IsLocal)
                    return ImageSourceHelper.GetResource("SelectTemplate.png");
                else
                    return ImageSourceHelper.GetResource("InheritedSelectTemplate.png");
            }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        public string Ref
        {
            get
            {
                return Resource.Ref;
            }
            set
            {
                if (Resource.Ref != value)
                {
                    Resource.Ref = value;
                    // Only marks the model dirty; the display name is not recomputed here.
                    DirtyNotifyOfPropertyChange(nameof(Ref));
                }

            }
        }

        [DisplayName("Name Qualifier")]
        public string NameQualifier
        {
            get
            {
                return Resource.NameQualifier;
            }
            set
            {
                if (Resource.NameQualifier != value)
                {
                    Resource.NameQualifier = value;
                    DirtyNotifyOfPropertyChange(nameof(NameQualifier));
                }
            }
        }

        public string AliasQualifier
        {
            get
            {
                return Resource.AliasQualifier;
            }
            set
            {
                if (Resource.AliasQualifier != value)
                {
                    Resource.AliasQualifier = value;
                    DirtyNotifyOfPropertyChange(nameof(AliasQualifier));
                }
            }
        }

        public CollectionViewModel<AttributeViewModel> Attributes { get; private set; }

        public SelectTemplateViewModel(alnevan.galnelio.data.SelectTemplate selectTemplate) : base(selectTemplate)
        {
            // Seeds the display name; the DisplayName setter picks Name or Ref itself whatever
            // value is passed.
            DisplayName = !string.IsNullOrEmpty(Name) ? Name : Ref;

            // Each Select entry of the resource is wrapped in an AttributeViewModel through the
            // factory lambda.
            Attributes = new ResourceCollectionViewModel<AttributeViewModel, alnevan.galnelio.data.Select>("Attribute.png", Resource.Select,
                a => new AttributeViewModel(a))
            {
                DisplayName = "Select"
            };
            Attributes.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Attribute...",
                ExecuteAction = AddAttribute
            });

            Children.Add(Attributes);
        }

        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => { return ParentViewModel.CanRemoveChild(this); },
                ExecuteAction = () => 
                {
                    ParentViewModel.Children.Remove(this);
                }
            });

            // Menu items are added before the base initialization runs.
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override void Extend()
        {
            base.Extend();

        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        private void AddAttribute()
        {
            // The prompt checks input with the same name rule as the Name setter.
            var attributeName = Shell.ShowInput("New Attribute", "Enter a name for the attribute:",
                "The name of the attribute is invalid.",
                n => Shell.ApplicationService.IsValidName(n));

            // A null or empty result adds nothing.
            if (!string.IsNullOrEmpty(attributeName))
            {
                var newAttribute = new alnevan.galnelio.data.Select()
                {
                    Name = attributeName
                };
                // The new attribute gets only a name; its other Select fields keep their defaults.
                var newAttributeViewModel = new AttributeViewModel(newAttribute);
                Attributes.Children.Add(newAttributeViewModel);
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Copies the data through the SelectTemplate copy constructor; the parent argument is
            // not used.
            return new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate(Resource));
        }
    }
}
