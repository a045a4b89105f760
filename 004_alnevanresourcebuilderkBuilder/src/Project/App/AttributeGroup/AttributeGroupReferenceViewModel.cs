/*
 * Represents a reference from an app to an attribute group by name. The node's caption is the
 * group name, and the inspector edits that name through a combo box listing the app's attribute
 * groups. A Remove menu entry asks the parent whether removal is allowed before taking the node
 * out of the parent's children.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.attributegroup;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AttributeGroup
{
    public class AttributeGroupReferenceViewModel : ResourceViewModel<galnelio.attributegroup.AttributeGroup>
    {
        public override System.Uri IconSource => ImageSourceHelper.GetResource("AttributeGroup.png");
        /// <summary>
        /// This is hidden from attribute-driven listing because the inspector adds its own
        /// combo-box editor for it below.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get { return Resource.Name(); }
            set
            {
                if (Resource.Name() != value)
                {
                    // A name the application service rejects throws before the resource is
                    // touched, so the reference keeps its old name and caption.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new System.Exception("Invalid Name");
                    Resource.Name(value);
                    this.DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }
        public override bool CanOpen => false;

        public AttributeGroupReferenceViewModel(galnelio.attributegroup.AttributeGroup attributeGroup) : base(attributeGroup)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // DisplayName is not set in the constructor, so the caption appears only once the node
            // is initialized.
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
            // The choices come from App.AttributeGroupList each time the delegate runs.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g =>
            g.WithEditor(this, a => a.Name,
            new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.AttributeGroupList)));
        }
    }
}
