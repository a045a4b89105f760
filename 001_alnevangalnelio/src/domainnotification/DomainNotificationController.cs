/*
 * Asks the platform which subscribed items have changed. CheckAsync sends the DomainNotification
 * feature's Check command with the subscriptions as an XML-encoded parameter. It awaits the
 * command through a CommandController built from this controller's settings, state and context
 * parameters, then turns the reply's "NotifiedItems" element into a NotifiedItemCollection.
 */
using System;
using System.Threading.Tasks;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domainnotification
{

    public class DomainNotificationController : ControllerBase
    {
        private const int HTTP_TIMEOUT = 300000; // Milliseconds => 5 minutes

        public DomainNotificationController(ControllerSettings settings, ControllerState state)
            : base(settings, state)
        {
        }

        #region Public Methods (1)
        public async Task<DataResult<NotifiedItemCollection>> CheckAsync(NotificationSubscriptionCollection notificationSubscriptions)
        {
            Command command = new Command(PlatformFeature.DomainNotification, DomainNotificationCommand.Check);
            // The whole subscription collection's definition travels as one encoded string
            // parameter named "Subscriptions".
            command.AddParameter("Subscriptions", notificationSubscriptions.Definition.XmlEncode());
            CommandController controller = new CommandController(Settings, State, ContextParameters);

            var executeResult = await controller.ExecuteCommandAsync(command);
            // The data result is built from the command result, so its completion state and errors
            // carry over. Result stays unset when the command had errors or the reply has no
            // "NotifiedItems" element.
            DataResult<NotifiedItemCollection> result = new DataResult<NotifiedItemCollection>((Result)executeResult);
            if (result.CompletedWithoutErrors)
            {
                System.Xml.Linq.XElement xElement = executeResult.ResultXml.Element("NotifiedItems");
                if (xElement != null)
                {
                    PropertyCollection propertyCollection = new PropertyCollection(xElement);
                    result.Result = new NotifiedItemCollection(propertyCollection);
                }
            }
            // processDataResult runs on every outcome, failures included, before the result is
            // returned.
            processDataResult<NotifiedItemCollection>(result);
            return result;
        }
        #endregion Public Methods
    }
}
