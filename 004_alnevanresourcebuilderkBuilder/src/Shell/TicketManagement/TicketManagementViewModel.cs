/*
 * View model for the ticket management document. Its Url is computed once at construction from the
 * application service URL, or from StagingUrl when the Staging app setting parses as true.
 */
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Shell.TicketManagement
{
    [Export]
    public sealed class TicketManagementViewModel : ViewModel, IRemainOpenViewModel
    {
        #region Fields

        private string _url;

        #endregion

        #region Properties

        public override string Name
        {
            get => "Ticket Management";
            set { return; }
        }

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

        public TicketManagementViewModel()
        {
            string url = ApplicationService.ServiceUrl;

            // A missing or unparseable Staging value leaves staging false.
            bool.TryParse(System.Configuration.ConfigurationManager.AppSettings.Get("Staging"), out bool staging);

            if (staging)
            {
                // A missing StagingUrl keeps the service URL.
                url = System.Configuration.ConfigurationManager.AppSettings.Get("StagingUrl") ?? url;
            }

            // The ticket page path is appended to whichever base was chosen, with no check for a
            // trailing slash on that base.
            this.Url = url + "/Ticketing/ticketskbuilder";
        }

        #endregion

        public void Ok()
        {
            this.TryClose(true);
        }


    }
}
