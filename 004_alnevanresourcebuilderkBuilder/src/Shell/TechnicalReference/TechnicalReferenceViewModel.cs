/*
 * View model for the technical reference document: it holds a fixed starting Url that its view
 * navigates to, a Name the setter cannot change, and an IsDirty that is always false.
 */
using Caliburn.Micro;
using Gemini.Framework.Results;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Shell.TechnicalReference
{
    [Export]
    public sealed class TechnicalReferenceViewModel : ViewModel, IRemainOpenViewModel
    {
        #region Fields

        private string _url;

        #endregion

        #region Properties

        public override string Name
        {
            get => "Technical Reference";
            set { return; }
        }

        /// <summary>
        /// The document never reports unsaved changes, and assigned values are ignored.
        /// </summary>
        public override bool IsDirty
        {
            get => false;
            set { return; }
        }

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
        #endregion

        #region Constructors

        public TechnicalReferenceViewModel()
        {
            // Fixed start address, read by the view on its first load.
            this.Url = "https://technicalreference.example";
        }

        #endregion

        public void Ok()
        {
            // Closes the document, passing true to TryClose.
            this.TryClose(true);
        }


    }
}
