/*
 * Wraps a media document resource, reading and writing its values through getter and setter
 * methods on the resource. The Name, Label and Description setters write only when the value
 * changes and then raise the dirty notification; Name also validates the new value and updates the
 * display name. The Remove command is added when the view model initializes, not in the
 * constructor. Cloning builds a new document from a clone of the resource's properties.
 */
using System;
using System.Collections.Generic;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using CollapsibleGroupBuilder = Gemini.Modules.Inspector.Inspectors.CollapsibleGroupBuilder;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Media.Document
{
    public class DocumentViewModel : ResourceViewModel<galnelio.app.media.Document>, ICloneableViewModel
    {
        #region Properties

        /// <summary>
        /// An invalid name throws before Resource.Name(value) runs, so a rejected name leaves the
        /// resource, the display name and the dirty state unchanged.
        /// </summary>
        public override string Name
        {
            get { return Resource.Name(); }
            set
            {
                if (Resource.Name() != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Document.png"); }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        /// <summary>
        /// Hidden from the automatic listing; it is edited through the label editor in the General
        /// group.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return Resource.Label(); }
            set
            {
                if (Resource.Label() != value)
                {
                    Resource.Label(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Description
        {
            get { return Resource.Description(); }
            set
            {
                if (Resource.Description() != value)
                {
                    Resource.Description(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only hands the resource to the base class; a document has no child nodes.
        /// </summary>
        public DocumentViewModel(galnelio.app.media.Document video) : base(video)
        {
        }

        #endregion

        #region Methods

        protected override void OnInitializeViewModel()
        {
            // The lambdas resolve ParentViewModel only when the command is checked or executed, so
            // the menu item reaches whichever parent holds the node at that time.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var builder = base.CreateInspectableObjectBuilder();

            // Unlike the lookup list editors, these two label editors are not given IncludeEmpty.
            builder.WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(this, e => e.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter()))
                                                                .WithEditor(this, e => e.Description, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Description = l, true), new CultureLabelConverter())));

            return builder;
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is ignored. The new document is built from
            // Resource.Properties.Clone(), so edits to the clone go to that copy rather than to
            // this resource.
            return new DocumentViewModel(new galnelio.app.media.Document(Resource.Properties.Clone()));
        }

        #endregion
    }
}
