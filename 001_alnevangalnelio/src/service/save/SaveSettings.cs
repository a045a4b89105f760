/*
 * Save options with ad hoc notification participants, user comments and an excluded delete batch
 * id; the Loader attribute names SaveSettingsLoader.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.service.save.loader;
using System.Linq;
using System.Runtime.Serialization;

namespace alnevan.galnelio.service.save
{
    [Loader(typeof(SaveSettingsLoader))]
    [DataContract]
    public class SaveSettings
    {
        public EntitySet AdHocNotificationParticipants { get; set; }
        public string UserComments { get; set; }
        public string ExcludeDeleteBatchId { get; set; }

        public bool HasAdhocNotificationParticipants
        {
            // False both when the participants set is null and when it is empty.
            get { return AdHocNotificationParticipants != null && AdHocNotificationParticipants.Any(); }
        }

        public SaveSettings() {
            AdHocNotificationParticipants = new EntitySet();
        }
    }
}
