/*
 * Converts SaveSettings to and from XML: optional ad hoc notification participants as an entity
 * set nested in an AdhocNotificationParticipants element, an exclude-delete batch id, and user
 * comments. Entity sets are loaded and written with a null session. User comments are XML-encoded
 * on writing and decoded on reading, and both sides skip them when they are empty.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.service.save.loader
{
    public class SaveSettingsLoader : LoaderBase<SaveSettings>
    {
        public SaveSettingsLoader()
            : base("Settings", "Settings")
        {
        }

        protected override void createFromXml(XElement saveSettingsXml, SaveSettings saveSettings)
        {
            var adHocNotificationParticipantsXml = saveSettingsXml.Element("AdhocNotificationParticipants");
            if (adHocNotificationParticipantsXml != null)
            {
                // Participants are set only when both the wrapper element and its inner EntitySet
                // exist; otherwise the property keeps its earlier value.
                var entityLoader = adHocNotificationParticipantsXml.Element("EntitySet");
                if (entityLoader != null)
                {
                    var EntitySetLoader = new EntitySetLoader(null);
                    saveSettings.AdHocNotificationParticipants = EntitySetLoader.CreateFromXml(entityLoader);
                }

            }
            // The batch id is read and written unconditionally, unlike the comments.
            saveSettings.ExcludeDeleteBatchId = saveSettingsXml.GetString("ExcludeDeleteBatchId");
            string userComments = saveSettingsXml.GetString("UserComments");
            if (!string.IsNullOrEmpty(userComments))
            {
                saveSettings.UserComments = userComments.XmlDecode();
            }

        }

        protected override void createXml(SaveSettings saveSettings, XElement saveSettingsXml)
        {
            if (saveSettings.AdHocNotificationParticipants != null)
            {
                XElement adHocNotificationParticipantsXml = new XElement("AdhocNotificationParticipants");
                var entityLoader = new EntitySetLoader(null);
                adHocNotificationParticipantsXml.Add(entityLoader.CreateXml(saveSettings.AdHocNotificationParticipants));
                saveSettingsXml.Add(adHocNotificationParticipantsXml);
            }

            saveSettingsXml.SetValue("ExcludeDeleteBatchId", saveSettings.ExcludeDeleteBatchId);
            // Null or empty comments are not written, and reading skips null or empty values, so
            // UserComments then keeps its earlier value.
            if(!string.IsNullOrEmpty(saveSettings.UserComments))
            {
                // This encoding is paired with XmlDecode on reading, so comments come back as they
                // were given.
                saveSettingsXml.SetValue("UserComments", saveSettings.UserComments.XmlEncode());
            }
        
        }
    }

}
