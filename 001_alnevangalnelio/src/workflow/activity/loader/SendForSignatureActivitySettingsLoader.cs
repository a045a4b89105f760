/*
 * Maps SendForSignatureActivitySettings to and from a SendForSignatureSettings element.
 * createFromXml copies one boolean and thirteen string settings covering the owner, the message,
 * the target workflow actions and the file to sign. It then loads an optional Notifications list
 * of Notification children through ActivityNotificationLoader. createXml writes the same fields
 * under the same names and adds a Notifications element only when the list has entries. No When
 * conditions are read or written here, unlike several sibling activity loaders.
 */
using System.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class SendForSignatureActivitySettingsLoader : LoaderBase<SendForSignatureActivitySettings>
    {
        public SendForSignatureActivitySettingsLoader() :
                base("SendForSignatureSettings", "SendForSignatureSettings")
        {
        }

        protected override void createFromXml(XElement sendForSignatureActivitySettingsXml, SendForSignatureActivitySettings sendForSignatureActivitySettings)
        {
            // NotifyParticipants is read without a second argument, and createXml writes it with
            // false as its third argument. IgnoreSource follows the same pattern in
            // EntityTransformActivitySettingsLoader.
            sendForSignatureActivitySettings.NotifyParticipants = sendForSignatureActivitySettingsXml.GetBool("NotifyParticipants");
            sendForSignatureActivitySettings.OwnerRole = sendForSignatureActivitySettingsXml.GetString("OwnerRole");
            sendForSignatureActivitySettings.OwnerGroup = sendForSignatureActivitySettingsXml.GetString("OwnerGroup");
            sendForSignatureActivitySettings.OwnerParticipants = sendForSignatureActivitySettingsXml.GetString("OwnerParticipants");
            sendForSignatureActivitySettings.Subject = sendForSignatureActivitySettingsXml.GetString("Subject");
            sendForSignatureActivitySettings.Body = sendForSignatureActivitySettingsXml.GetString("Body");
            sendForSignatureActivitySettings.TargetAttributeName = sendForSignatureActivitySettingsXml.GetString("TargetAttributeName");
            sendForSignatureActivitySettings.CompletedTargetWorkflowAction = sendForSignatureActivitySettingsXml.GetString("CompletedTargetWorkflowAction");
            sendForSignatureActivitySettings.DeclinedTargetWorkflowAction = sendForSignatureActivitySettingsXml.GetString("DeclinedTargetWorkflowAction");
            sendForSignatureActivitySettings.DeclinedReasonPath = sendForSignatureActivitySettingsXml.GetString("DeclinedReasonPath");
            sendForSignatureActivitySettings.FileAttributeName = sendForSignatureActivitySettingsXml.GetString("FileAttributeName");
            sendForSignatureActivitySettings.PortableViewName = sendForSignatureActivitySettingsXml.GetString("PortableViewName");
            sendForSignatureActivitySettings.FileName = sendForSignatureActivitySettingsXml.GetString("FileName");
            sendForSignatureActivitySettings.FileSource = sendForSignatureActivitySettingsXml.GetString("FileSource");

            // Element looks only at direct children, so a Notifications element nested deeper is
            // not found. When it is absent, Notifications keeps its prior value.
            XElement? notificationsXml = sendForSignatureActivitySettingsXml.Element("Notifications");
            if (notificationsXml != null)
            {
                var loader = new ActivityNotificationLoader();
                // CreateListFromXml is given Notification as the child element name, and its
                // result is copied with ToList before being stored.
                sendForSignatureActivitySettings.Notifications = loader.CreateListFromXml(notificationsXml, "Notification").ToList();
            }
        }

        protected override void createXml(SendForSignatureActivitySettings sendForSignatureActivitySettings, XElement sendForSignatureActivitySettingsXml)
        {
            // Every string field is written without a default argument; only this boolean passes
            // one.
            sendForSignatureActivitySettingsXml.SetValue("NotifyParticipants", sendForSignatureActivitySettings.NotifyParticipants, false);
            sendForSignatureActivitySettingsXml.SetValue("OwnerRole", sendForSignatureActivitySettings.OwnerRole);
            sendForSignatureActivitySettingsXml.SetValue("OwnerGroup", sendForSignatureActivitySettings.OwnerGroup);
            sendForSignatureActivitySettingsXml.SetValue("OwnerParticipants", sendForSignatureActivitySettings.OwnerParticipants);
            sendForSignatureActivitySettingsXml.SetValue("Subject", sendForSignatureActivitySettings.Subject);
            sendForSignatureActivitySettingsXml.SetValue("Body", sendForSignatureActivitySettings.Body);
            sendForSignatureActivitySettingsXml.SetValue("TargetAttributeName", sendForSignatureActivitySettings.TargetAttributeName);
            sendForSignatureActivitySettingsXml.SetValue("CompletedTargetWorkflowAction", sendForSignatureActivitySettings.CompletedTargetWorkflowAction);
            sendForSignatureActivitySettingsXml.SetValue("DeclinedTargetWorkflowAction", sendForSignatureActivitySettings.DeclinedTargetWorkflowAction);
            sendForSignatureActivitySettingsXml.SetValue("DeclinedReasonPath", sendForSignatureActivitySettings.DeclinedReasonPath);
            sendForSignatureActivitySettingsXml.SetValue("FileAttributeName", sendForSignatureActivitySettings.FileAttributeName);
            sendForSignatureActivitySettingsXml.SetValue("PortableViewName", sendForSignatureActivitySettings.PortableViewName);
            sendForSignatureActivitySettingsXml.SetValue("FileName", sendForSignatureActivitySettings.FileName);
            sendForSignatureActivitySettingsXml.SetValue("FileSource", sendForSignatureActivitySettings.FileSource);

            // A null or empty list writes no Notifications element, so reading that XML back
            // leaves Notifications at its prior value instead of giving an empty list.
            if (sendForSignatureActivitySettings.Notifications != null && sendForSignatureActivitySettings.Notifications.Any())
            {
                var loader = new ActivityNotificationLoader();
                // CreateListXml takes both the wrapper name and the item name, matching the
                // Notifications/Notification pair that createFromXml expects.
                XElement notificationsXml = loader.CreateListXml(sendForSignatureActivitySettings.Notifications, "Notifications", "Notification");
                sendForSignatureActivitySettingsXml.Add(notificationsXml);
            }
        }
    }
}
