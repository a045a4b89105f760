/*
 * Wraps a media video resource and exposes its video id, name, label and description. Each setter
 * writes to the resource through its setter method only when the value changes, then raises the
 * dirty notification. Name also validates the new value and keeps the display name in step. The
 * Remove command is added at initialization, label and description are edited through label
 * editors drawn from the application's label list, and cloning wraps a copy of the resource's
 * properties.
 */
using System;
using System.Collections.Generic;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using CollapsibleGroupBuilder = Gemini.Modules.Inspector.Inspectors.CollapsibleGroupBuilder;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Media.Video
{
    public class VideoViewModel : ResourceViewModel<galnelio.app.media.Video>, ICloneableViewModel
    {
        #region Members

        /// <summary>
        /// Unlike Label and Description, this property is not marked non-browsable, so it appears
        /// in the automatic property listing as "Video Id". Any string is accepted, with no
        /// validation.
        /// </summary>
        [System.ComponentModel.DisplayName("Video Id")]
        public string VideoId
        {
            get { return Resource.VideoId(); }
            set
            {
                if (Resource.VideoId() != value)
                {
                    Resource.VideoId(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Validation runs only when the value differs, and it throws before Resource.Name(value),
        /// so a rejected name changes nothing.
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
            get { return ImageSourceHelper.GetResource("Video.png"); }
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
        /// Only hands the resource to the base class; a video has no child nodes.
        /// </summary>
        public VideoViewModel(galnelio.app.media.Video video) : base(video)
        {
        }

        #endregion

        #region Methods

        protected override void OnInitializeViewModel()
        {
            // The lambdas resolve ParentViewModel when the command is checked or run, not when the
            // item is added.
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

            // The add action of each editor assigns the new label through the Label or Description
            // setter, so the change and dirty logic in those setters still applies.
            builder.WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(this, e => e.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter()))
                                                                .WithEditor(this, e => e.Description, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Description = l, true), new CultureLabelConverter())));

            return builder;
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is ignored. The new video is built from
            // Resource.Properties.Clone(), so the clone edits its own copy of the properties.
            return new VideoViewModel(new galnelio.app.media.Video(Resource.Properties.Clone()));
        }

        #endregion
    }
}
