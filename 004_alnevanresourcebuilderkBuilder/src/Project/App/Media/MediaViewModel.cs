/*
 * Groups documents and videos under one tree node that has no name of its own. The constructor
 * builds the two child collections over the lists returned by Resource.Documents() and
 * Resource.Videos() and puts an add command on each. Each add command asks for a name through the
 * shell, using the application service's name check as its validator, and adds a new item only
 * when a non-empty name comes back.
 */
using System;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Media.Document;
using alnevan.resourcebuilder.kBuilder.Project.App.Media.Video;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Media
{
    [LocalizedDisplayName(typeof(VideoViewModel))]
    public class MediaViewModel : ResourceViewModel<galnelio.app.media.Media>
    {
        #region Properties

        /// <summary>
        /// Always returns null and discards any assignment, so this node has no editable name and
        /// is hidden from the property listing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Name
        {
            get { return null; }
            set { }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Media.png"); }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        public CollectionViewModel<DocumentViewModel> Documents { get; private set; }

        public CollectionViewModel<VideoViewModel> Videos { get; private set; }

        #endregion

        #region Constructors

        public MediaViewModel(galnelio.app.media.Media media) : base(media)
        {
            // The factory wraps each document from Resource.Documents() in a DocumentViewModel.
            // The add command is placed on the collection node, not on the media node.
            Documents = new ResourceCollectionViewModel<DocumentViewModel, galnelio.app.media.Document>("Document.png", Resource.Documents(), model => new DocumentViewModel(model)) {DisplayName = "Documents"};
            Documents.TreeMenuItems.Add(new TreeItemMenuViewModel {Label = "Add Document...", ExecuteAction = AddDocument});
            Children.Add(Documents);

            Videos = new ResourceCollectionViewModel<VideoViewModel, galnelio.app.media.Video>("Videos.png", Resource.Videos(), model => new VideoViewModel(model)) { DisplayName = "Videos" };
            Videos.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Video...", ExecuteAction = AddVideo });
            Children.Add(Videos);
        }

        #endregion

        #region Methods

        protected override void OnInitializeViewModel()
        {
            // Added at initialization, as in the document and video view models. The lambdas read
            // ParentViewModel only when run.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Adds no editors beyond those from the base builder.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        private void AddDocument()
        {
            var name = Shell.ShowInput("New Document", "Enter a name for the document:", "The name of the document is invalid.", n => Shell.ApplicationService.IsValidName(n));

            // A null or empty result from the prompt adds nothing, so a document is never created
            // without a name.
            if (!string.IsNullOrEmpty(name))
            {
                Documents.Children.Add(new DocumentViewModel(new galnelio.app.media.Document().Name(name)));
            }
        }

        private void AddVideo()
        {
            var name = Shell.ShowInput("New Video", "Enter a name for the video:", "The name of the video is invalid.", n => Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(name))
            {
                // Name and Type return the video, which allows the calls to be chained. Each new
                // video starts with the fixed type string "Wistia".
                Videos.Children.Add(new VideoViewModel(new galnelio.app.media.Video().Name(name).Type("Wistia")));
            }
        }

        #endregion
    }
}
