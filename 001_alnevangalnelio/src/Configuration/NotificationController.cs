/*
 * Saves, removes and fetches notification configurations by sending Notification commands to the
 * platform. Outgoing configurations are serialized with NotificationConfigurationLoader, turned
 * into strings and XML-encoded before being added as command parameters. Replies are searched for
 * a NotificationConfiguration element, which the same loader parses back. Each call creates its
 * own CommandController from this controller's Settings and State. Every callback ends in
 * processDataResult, so the handler gets a DataResult whether or not the command succeeded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration
{
    public class NotificationController : ControllerBase
    {
        public NotificationController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {

        }

        /// <summary>
        /// Sends the whole configuration and, when removedItems has entries, a separate list of
        /// removed items. On success the handler gets the configuration parsed from the reply, or
        /// the caller's own instance if the reply contains none.
        /// </summary>
        public void SaveNotificationConfiguration(NotificationConfiguration notificationConfiguration, List<NotificationConfigurationItem> removedItems, DataResultHandler<NotificationConfiguration> dataResultHandler)
        {
            Command command = new Command(alnevan.galnelio.common.PlatformFeature.Notification, NotificationCommand.Save);

            NotificationConfigurationLoader notificationLoader = new NotificationConfigurationLoader();

            XElement notificationConfigXml = notificationLoader.CreateXml(notificationConfiguration);

            command.AddParameter("NotificationConfiguration", notificationConfigXml.ToString().XmlEncode());

            // Null and empty lists are treated alike: in both cases no RemovedNotificationItems
            // parameter is added.
            if (removedItems != null && removedItems.Count > 0)
            {
                // Each removed item is serialized by the loader's item-level method and added
                // under a single NotificationItems wrapper element.
                XElement removedItemsXml = new XElement("NotificationItems");
                foreach (NotificationConfigurationItem removedItem in removedItems)
                {
                    XElement removedItemXml = notificationLoader.createNotificationItemXml(removedItem);
                    removedItemsXml.Add(removedItemXml);
                }
                command.AddParameter("RemovedNotificationItems", removedItemsXml.ToString().XmlEncode());
            }

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
                {
                    DataResult<NotificationConfiguration> dataResult = new DataResult<NotificationConfiguration>(commandResult);

                    if (commandResult.CompletedWithoutErrors)
                    {
                        // Descendants searches the whole reply tree, not only direct children, and
                        // takes the first match. This reassigns the captured local, which then no
                        // longer refers to the XML that was sent.
                        notificationConfigXml = commandResult.ResultXml.Descendants("NotificationConfiguration").FirstOrDefault();

                        if (notificationConfigXml != null)
                        {
                            notificationConfiguration = notificationLoader.CreateFromXml(notificationConfigXml);
                        }

                        // If the reply had no configuration element, notificationConfiguration is
                        // still the caller's object, so the handler gets that same instance.
                        dataResult.Result = notificationConfiguration;
                    }

                    processDataResult(dataResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Sends the full serialized configuration rather than a key alone. Result is true only
        /// when the command completed without errors; otherwise it keeps bool's default, false.
        /// </summary>
        public void RemoveNotificationConfiguration(NotificationConfiguration notificationConfiguration, DataResultHandler<bool> dataResultHandler)
        {
            Command command = new Command(alnevan.galnelio.common.PlatformFeature.Notification, NotificationCommand.Remove);

            NotificationConfigurationLoader notificationLoader = new NotificationConfigurationLoader();

            XElement notificationConfigXml = notificationLoader.CreateXml(notificationConfiguration);

            command.AddParameter("NotificationConfiguration", notificationConfigXml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
                {
                    DataResult<bool> dataResult = new DataResult<bool>(commandResult);

                    if (commandResult.CompletedWithoutErrors)
                    {
                        dataResult.Result = true;
                    }

                    processDataResult(dataResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Looks up the configuration for an entity definition in a partition. Unlike the save
        /// path, it also checks ResultXml for null. If ResultXml is null or holds no
        /// NotificationConfiguration element, Result stays null.
        /// </summary>
        public void GetNotificationConfiguration(long partitionId, string entityDefName, DataResultHandler<NotificationConfiguration> dataResultHandler)
        {
            Command command = new Command(alnevan.galnelio.common.PlatformFeature.Notification, NotificationCommand.Get);

            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<NotificationConfiguration> dataResult = new DataResult<NotificationConfiguration>(commandResult);

                if (commandResult.CompletedWithoutErrors && commandResult.ResultXml != null)
                {

                    XElement notificationConfigElement = commandResult.ResultXml.Descendants("NotificationConfiguration").FirstOrDefault();

                    if (notificationConfigElement != null)
                    {
                        NotificationConfigurationLoader notificationLoader = new NotificationConfigurationLoader();
                        dataResult.Result = notificationLoader.CreateFromXml(notificationConfigElement);
                    }

                    
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
