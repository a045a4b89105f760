/*
 * Exported as the shell's information bar; it polls a GraphQL endpoint for pages tagged as
 * announcements and keeps them as child view models. A timer drives the fetches. Each fetch adds
 * only announcements whose id is not already present, then trims the stored read-id list in
 * settings to ids that still exist. It then refreshes the unread count. If anything is unread, a
 * notification is shown on the UI thread, and clicking it expands the bar. Any failure during a
 * fetch is ignored, and the next timer tick tries again.
 */
using System.Threading.Tasks;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Windows.Media;

using Caliburn.Micro;

using Gemini.Framework;
using Gemini.Modules.InformationBar;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Settings;

using MahApps.Metro.IconPacks;
using MahApps.Metro.IconPacks.Converter;

namespace alnevan.resourcebuilder.kBuilder.Shell.Information
{
    [Export(typeof(IInformationBar))]
    public sealed class InformationBarViewModel : ViewModel, IInformationBar
    {
        /// <summary>
        /// Kept in a field so the timer stays referenced and keeps firing for the life of this
        /// object.
        /// </summary>
        private System.Threading.Timer _fetchTimer;

        public override string Name
        {
            get => "Announcements";
            set { }
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    NotifyOfPropertyChange(nameof(IsExpanded));
                }
            }
        }

        public int? UnreadAnnouncementsCount
        {
            get
            {
                // Counts children whose IsRead is false; e.g. 3 children with 1 read gives 2.
                int unreadAnnouncements = Children.Cast<AnnouncementViewModel>()?.Where(a => !a.IsRead).Count() ?? 0;
                // Returns null instead of 0 when nothing is unread.
                return unreadAnnouncements > 0 ? unreadAnnouncements : (int?)null;
            }
        }

        public InformationBarViewModel()
            => _fetchTimer = new System.Threading.Timer(_ => FetchAnnouncements(), null, TimeSpan.FromSeconds(4), TimeSpan.FromMinutes(10));

        /// <summary>
        /// async void so the timer callback can start it without awaiting; every error is swallowed
        /// by the empty catch.
        /// </summary>
        private async void FetchAnnouncements()
        {
            try
            {
                var httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer <API_TOKEN>");
                // The $$ raw string treats single braces as literal text, so the GraphQL braces
                // need no escaping.
                var message = new StringContent($$"""
                {
                  "query": "{ pages { list (tags: \"announcement\" orderBy: CREATED) { id path title description createdAt updatedAt } } }"
                }
                """, Encoding.UTF8, "application/json");

                var response = await httpClient.PostAsync("https://build.example/graphql", message);
                string responseBody = await response.Content.ReadAsStringAsync();
                // Any missing "data", "pages" or "list" node throws here and ends this fetch
                // through the catch.
                JsonArray productArray = JsonNode.Parse(responseBody)["data"]["pages"]["list"].AsArray();

                for (int i = 0; i < productArray.Count; i++)
                {
                    int id = productArray[i]["id"].GetValue<int>();

                    // Announcements are identified by id, so repeated polls do not add duplicates.
                    if (Children.Cast<AnnouncementViewModel>().Any(a => a.Id == id))
                        continue;

                    var announcementViewModel = new AnnouncementViewModel
                    {
                        Path = productArray[i]["path"].GetValue<string>(),
                        Title = productArray[i]["title"].GetValue<string>(),
                        Id = id,
                        Description = productArray[i]["description"].GetValue<string>(),
                        CreatedDateTime = productArray[i]["createdAt"].GetValue<DateTime>()
                    };

                    // Each new item goes to the top; if ids 1, 2, 3 arrive in that order, they end
                    // up listed as 3, 2, 1.
                    Children.Insert(0, announcementViewModel);
                }

                // The join keeps each stored read id that matches a child's Id; e.g. stored {5, 7}
                // with children {7, 8} becomes {7}.
                Settings.Settings.ReadAnnouncements = Settings.Settings.ReadAnnouncements.Join(Enumerable.Cast<AnnouncementViewModel>(Children), (int o) => o, (AnnouncementViewModel i) => i.Id, (int o, AnnouncementViewModel i) => o);
                // Raised after every fetch, because both new children and the trimmed read list
                // can change the count.
                NotifyOfPropertyChange(nameof(UnreadAnnouncementsCount));

                if (Children.Cast<AnnouncementViewModel>().Any(a => !a.IsRead))
                    await Execute.OnUIThreadAsync(() =>
                    {

                        var converter = new PackIconMaterialDesignKindToImageConverter
                        {
                            Brush = Brushes.Goldenrod
                        };
                        var image = converter.Convert(PackIconMaterialDesignKind.SpeakerMessage, typeof(ImageSource), null, CultureInfo.CurrentCulture);

                        // Shown for 15 seconds with themed brushes; the click action sets
                        // IsExpanded to true to open the bar.
                        Shell.ShowNotification(
                            "New Announcements are available.",
                            TimeSpan.FromSeconds(15),
                            image,
                            Shell.UIService.GetResource<Brush>("NewAnnouncementsNotificationBackground"),
                            Shell.UIService.GetResource<Brush>("NewAnnouncementsNotificationForeground"),
                            () => IsExpanded = true);
                        return Task.CompletedTask;
                    });
            }
            catch { }
        }
    }
}
