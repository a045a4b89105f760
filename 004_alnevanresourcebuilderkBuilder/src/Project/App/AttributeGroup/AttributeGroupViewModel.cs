/*
 * Edits an attribute group defined in the app: its name, an enabled flag shown as "Is Enabled",
 * and a label chosen through the label editor. The name is validated before it is stored and is
 * mirrored into the node caption. Reads and writes go through accessor methods on the wrapped
 * AttributeGroup, and each setter signals a change only when the value differs.
 * ICloneableViewModel yields a new view model over a new AttributeGroup built from this group's
 * properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.property;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Screen = Caliburn.Micro.Screen;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AttributeGroup
{
    public class AttributeGroupViewModel : ResourceViewModel<galnelio.attributegroup.AttributeGroup>, ICloneableViewModel
    {
        public override System.Uri IconSource => ImageSourceHelper.GetResource("AttributeGroup.png");

        public override string Name
        {
            get { return Resource.Name(); }
            set
            {
                if (Resource.Name() != value)
                {
                    // Throwing here leaves the resource name and DisplayName untouched when the
                    // application service rejects the value.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new System.Exception("Invalid Name");
                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        /// <summary>
        /// The attribute supplies the caption shown for this property. The value itself is read and
        /// written through Resource.IsEnabled.
        /// </summary>
        [DisplayName("Is Enabled")]
        public bool ResourceIsEnabled
        {
            get => Resource.IsEnabled();
            set
            {
                if (Resource.IsEnabled() != value)
                {
                    Resource.IsEnabled(value);
                    DirtyNotifyOfPropertyChange(nameof(ResourceIsEnabled));
                }
            }
        }

        /// <summary>
        /// This is not listed by attribute-driven display because the label editor in
        /// CreateInspectableObjectBuilder edits it instead.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get { return Resource.Label(); }
            set
            {
                if (Resource.Label() != value)
                {
                    Resource.Label(value);
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        public override bool CanOpen => false;

        public AttributeGroupViewModel(galnelio.attributegroup.AttributeGroup attributeGroup) : base(attributeGroup)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // The caption is set from Name at initialization, and after that the Name setter keeps
            // it in step.
            this.DisplayName = Name;
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this),
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Choosing or adding a label runs the callback that assigns Label, which stores it on
            // the resource through the setter above.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g =>
            g.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new Converters.CultureLabelConverter())));
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy wraps a new AttributeGroup constructed from Resource.Properties.Clone(). It
            // is returned without being attached anywhere, and its caption is set only when it is
            // initialized.
            return new AttributeGroupViewModel(new galnelio.attributegroup.AttributeGroup(Resource.Properties.Clone()));
        }
    }
}
