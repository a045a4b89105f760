/*
 * View model for a browser document that shows either a remote Url or an HTML Content string.
 * WebBrowserView watches both properties and reloads when either changes.
 */
using Caliburn.Micro;
using Gemini.Framework.Results;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Shell.WebBrowser
{
    /// <summary>
    /// NonShared makes MEF create a new instance for every request, so each IoC.Get call in
    /// AnnouncementViewModel.Open yields a separate browser document.
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class WebBrowserViewModel : ViewModel, IRemainOpenViewModel
    {
        #region Fields

        private string _url;
        private string _content;

        #endregion

        #region Properties

        public override string Name
        {
            get => "Web Browser";
            set { return; }
        }

        /// <summary>
        /// Browser documents never report unsaved changes, and assigned values are ignored.
        /// </summary>
        public override bool IsDirty
        {
            get => false;
            set { return; }
        }

        /// <summary>
        /// Checked before Content by the view, so a non-null Url wins when both are set.
        /// </summary>
        public string Url
        {
            get { return this._url; }
            set
            {
                if (this._url != value)
                {
                    this._url = value;
                    this.NotifyOfPropertyChange(nameof(this.Url));
                }
            }
        }

        public string Content
        {
            get { return this._content; }
            set
            {
                if (this._content != value)
                {
                    this._content = value;
                    this.NotifyOfPropertyChange(nameof(this.Content));
                }
            }
        }
        #endregion

        #region Constructors

        public WebBrowserViewModel()
        {
        }

        #endregion

        public void Ok()
        {
            // Closes the document, passing true to TryClose.
            this.TryClose(true);
        }


    }
}
