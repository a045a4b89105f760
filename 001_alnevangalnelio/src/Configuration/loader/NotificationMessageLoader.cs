/*
 * Converts a notification message configuration to and from a NotificationMessage element. The key
 * is delegated to EntityKeyLoader, and the operations value and the message texts are stored as
 * named children. The reader skips a missing Key, and the writer always adds one.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class NotificationMessageLoader
    {
        public NotificationMessageConfiguration CreateFromXml(XElement notificationMessageXml)
        {
            var notificationMessage = new NotificationMessageConfiguration();
            var entityKeyLoader = new EntityKeyLoader();

            // When Key is absent, the message keeps the key its constructor set.
            if(notificationMessageXml.Element("Key")!=null)
            {
                notificationMessage.Key = entityKeyLoader.CreateFromXml(notificationMessageXml.Element("Key"));
            }
           
            // Operations maps to NotificationOption and falls back to
            // NotificationOperationType.None, which is passed as the default; the writer uses
            // EnumHelper's ToString so that GetEnum can read the value back.
            notificationMessage.NotificationOption = notificationMessageXml.GetEnum("Operations", NotificationOperationType.None);
            // The subject and body pairs for normal and multi-file uploads are separate children,
            // and each is read on its own.
            notificationMessage.Subject = notificationMessageXml.GetString("Subject");
            notificationMessage.Body = notificationMessageXml.GetString("Body");
            notificationMessage.MultiFileUploadBody = notificationMessageXml.GetString("MultiFileUploadBody");
            notificationMessage.MultiFileUploadSubject = notificationMessageXml.GetString("MultiFileUploadSubject");
            notificationMessage.TargetFileLink = notificationMessageXml.GetString("TargetFileLink");

            return notificationMessage;
        }

        public XElement CreateXml(NotificationMessageConfiguration notificationMessage)
        {
            var notificationMessageXml = new XElement("NotificationMessage");
            var entityKeyLoader = new EntityKeyLoader();
            // The key element is added first, before the scalar children.
            notificationMessageXml.Add(entityKeyLoader.CreateXml(notificationMessage.Key));

            notificationMessageXml.SetValue("Operations", EnumHelper<NotificationOperationType>.ToString (notificationMessage.NotificationOption));
            notificationMessageXml.SetValue("Subject", notificationMessage.Subject);
            notificationMessageXml.SetValue("Body", notificationMessage.Body);
            notificationMessageXml.SetValue("MultiFileUploadBody", notificationMessage.MultiFileUploadBody);
            notificationMessageXml.SetValue("MultiFileUploadSubject", notificationMessage.MultiFileUploadSubject);
            notificationMessageXml.SetValue("TargetFileLink", notificationMessage.TargetFileLink);

            return notificationMessageXml;
        }
    }
}
