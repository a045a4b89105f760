/*
 * Represents one announcement in the information bar and opens it as a web browser document in the
 * shell. Each bindable property raises a change notification only when its value actually changes.
 * Open reuses the browser document while it is still open. Otherwise it creates a new one pointed
 * at BaseUrl plus Path, then records the Id in the read-announcements setting so that IsRead and
 * the parent bar's unread count refresh. LoadHtmlAsync fetches the rendered page body through a
 * GraphQL request keyed by Id.
 */
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Settings;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using WebBrowserViewModel = alnevan.resourcebuilder.kBuilder.Shell.WebBrowser.WebBrowserViewModel;

namespace alnevan.resourcebuilder.kBuilder.Shell.Information
{
    public sealed class AnnouncementViewModel : ViewModel
    {
        private const string BaseUrl = "https://build.example/";
        /// <summary>
        /// Sent verbatim as the Authorization header value on the request made by LoadHtmlAsync.
        /// </summary>
        private const string AuthorizationToken = "Bearer <api-token>";

        #region Fields

        /// <summary>
        /// Browser document created by the last Open, kept so a later Open can bring the same
        /// document forward instead of creating another.
        /// </summary>
        private WebBrowserViewModel _webBrowser;
        private int _id;
        private string _path;
        private string _title;
        private string _description;
        private DateTime _createdDateTime;

        #endregion

        #region Properties

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                return "Announcement";
            }

            set
            {
                return;
            }
        }

        public int Id
        {
            get
            {
                return this._id;
            }

            set
            {
                if (this._id != value)
                {
                    this._id = value;
                    this.NotifyOfPropertyChange(nameof(this.Id));
                }
            }
        }

        public string Path
        {
            get
            {
                return this._path;
            }

            set
            {
                if (this._path != value)
                {
                    this._path = value;
                    this.NotifyOfPropertyChange(nameof(this.Path));
                }
            }
        }

        public string Title
        {
            get
            {
                return this._title;
            }

            set
            {
                if (this._title != value)
                {
                    this._title = value;
                    this.NotifyOfPropertyChange(nameof(this.Title));
                }
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }

            set
            {
                if (this._description != value)
                {
                    this._description = value;
                    this.NotifyOfPropertyChange(nameof(this.Description));
                }
            }
        }

        public DateTime CreatedDateTime
        {
            get
            {
                return this._createdDateTime;
            }

            set
            {
                if (this._createdDateTime != value)
                {
                    this._createdDateTime = value;
                    this.NotifyOfPropertyChange(nameof(this.CreatedDateTime));
                }
            }
        }

        /// <summary>
        /// Computed from the settings list instead of a field, so nothing raises its change
        /// notification automatically; Open raises it by hand after updating the list.
        /// </summary>
        public bool IsRead
        {
            get
            {
                return Settings.Settings.ReadAnnouncements.Contains(this.Id);
            }
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                // Title and Description joined by a colon and two spaces, e.g. "Update" and "New
                // build" give "Update:  New build"; the setter discards any assigned value.
                return this.Title + ":  " + this.Description;
            }

            set
            {
                return;
            }
        }

        #endregion

        #region Constructors

        public AnnouncementViewModel()
        {

        }

        #endregion

        #region Methods

        public void Open()
        {
            try
            {
                ShellViewModel shell = IoC.Get<ShellViewModel>();

                // A null browser, or one that is no longer open, falls through to create a fresh
                // document.
                if (this._webBrowser?.IsOpen ?? false)
                {
                    shell.ActivateItem(this._webBrowser);
                    return;
                }

                this._webBrowser = IoC.Get<WebBrowserViewModel>();
                this._webBrowser.DisplayName = this.Title;
                this._webBrowser.Url = BaseUrl + this.Path;
                shell.OpenDocument(this._webBrowser);

                if (!this.IsRead)
                {
                    // ToList makes a new list, which is extended and assigned back as a whole so
                    // the settings property setter receives the updated collection.
                    List<int> readAnnouncements = Settings.Settings.ReadAnnouncements.ToList();
                    readAnnouncements.Add(this.Id);

                    Settings.Settings.ReadAnnouncements = readAnnouncements;

                    this.NotifyOfPropertyChange(nameof(this.IsRead));
                    // Requires a parent InformationBarViewModel; any failure here, like every
                    // other exception in Open, is swallowed by the empty catch.
                    this.GetParentViewModel<InformationBarViewModel>().NotifyOfPropertyChange(nameof(InformationBarViewModel.UnreadAnnouncementsCount));
                }
            }
            catch { }
        }

        private async Task<string> LoadHtmlAsync()
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Add("Authorization", AuthorizationToken);

                // The Id is spliced into the query text, so Id 7 yields single (id: 7).
                StringContent content = new StringContent("{\r\n                  \"query\": \"{ pages { single (id: " + this.Id.ToString() + ") { render } } }\"\r\n                }", Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync("https://build.example/graphql", content);
                string result = await response.Content.ReadAsStringAsync();

                JsonNode parsed = JsonNode.Parse(result);

                // A missing node along data.pages.single.render, an unparseable body or a network
                // error throws into the catch, and the method returns null.
                return parsed["data"]["pages"]["single"]["render"].GetValue<string>();
            }
            catch { }

            return null;
        }

        #endregion
    }
}
