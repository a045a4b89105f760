/*
 * Wraps a FieldValue as a removable, cloneable leaf in the field tree. Its tree label tracks
 * Attribute: OnInitializeViewModel copies Attribute into DisplayName, and the Attribute setter
 * keeps the two in step after each change. Text and Attribute write through to the wrapped
 * Resource and mark the node dirty only when the value really changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet.Field.FieldValue
{
    public class FieldValueViewModel : ResourceViewModel<alnevan.galnelio.configuration.FieldValue>, ICloneableViewModel
    {

        /// <summary>
        /// The node has no name of its own: the getter yields null and assignments are discarded.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get => null;
            set
            {
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("FieldValue.png");

        public override bool CanOpen => false;

        public string Text
        {
            get => Resource.Text;
            set
            {
                if (Resource.Text != value)
                {
                    Resource.Text = value;
                    DirtyNotifyOfPropertyChange(nameof(Text));
                }
            }
        }
        public string Attribute
        {
            get => Resource.Attribute;
            set
            {
                if (Resource.Attribute != value)
                {
                    Resource.Attribute = value;
                    // DisplayName is updated before the change notification, so the tree label
                    // follows the new attribute.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Attribute));
                }
            }
        }

        public FieldValueViewModel(alnevan.galnelio.configuration.FieldValue fieldValue) : base(fieldValue)
        {

        }

        protected override void OnInitializeViewModel()
        {
            // This sets the label from the attribute loaded with the resource, because the setter
            // only runs on later edits.
            DisplayName = Attribute;
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        #region ICloneableViewModel Members

        /// <summary>
        /// The parent argument is not used. The clone wraps a new FieldValue built from the current
        /// Resource and is not attached to any parent in this method.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new FieldValueViewModel(new alnevan.galnelio.configuration.FieldValue(Resource));
        }

        #endregion
    }
}
