/*
 * Sends Partition feature commands to the server and turns the replies into model objects. Most
 * methods build a Command with named parameters and run it through a new CommandController made
 * from the inherited Settings and State. They then wrap the ExecuteResult in a DataResult, and
 * when it completed without errors they pass the named child element of ResultXml to a loader.
 * Awaitable methods hand their result to processDataResult or processResult with a null handler
 * and return it. Callback methods give the caller's handler to those helpers inside the
 * ExecuteCommand callback instead. MovePartitionItem alone forwards the raw ExecuteResult to its
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.partition.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.partition
{
    public class PartitionController : ControllerBase
    {
        public PartitionController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Sends GetRecentItems with no parameters. Result is only assigned when the call completed
        /// without errors, so on failure the caller gets a DataResult whose Result was never set
        /// here.
        /// </summary>
        public async Task<DataResult<List<RecentPartitionItem>>> GetRecentItemsAsync()
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetRecentItems);

            CommandController controller = new CommandController(Settings, State);

            // ConfigureAwait(false) lets the rest of the method, including processDataResult,
            // resume off any captured synchronization context.
            ExecuteResult result = await controller.ExecuteCommandAsync(command).ConfigureAwait(false);

            DataResult<List<RecentPartitionItem>> dataResult = new DataResult<List<RecentPartitionItem>>(result);

            if (dataResult.CompletedWithoutErrors)
            {
                // XElement.Element returns null when no child has this name, and that null is
                // passed on to the loader as is.
                XElement recentPartitionItemsElement = result.ResultXml.Element("RecentPartitionItems");

                RecentPartitionItemLoader loader = new RecentPartitionItemLoader();

                // ToList copies the loader's sequence into a new List so Result matches the
                // declared List type.
                dataResult.Result = loader.CreateListFromXml(recentPartitionItemsElement).ToList();
            }

            // The handler is null because the awaiting caller receives the result through the
            // return value rather than a callback.
            this.processDataResult<List<RecentPartitionItem>>(dataResult, null);

            return dataResult;
        }

        /// <summary>
        /// Saves the given keys and reads the updated recent list from the same reply, so no
        /// separate GetRecentItemsAsync call is needed afterwards.
        /// </summary>
        public async Task<DataResult<List<RecentPartitionItem>>> SaveRecentItemsAsync(IEnumerable<PartitionKey> partitionKeys)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.SaveRecentItems);

            // The keys are serialized to one list element, turned into a string and passed through
            // StringHelper.XmlEncode, so the whole list travels as a single PartitionKeys
            // parameter value.
            XElement element = new PartitionKeyLoader().CreateListXml(partitionKeys);
            string xml = element.ToString();

            command.AddParameter("PartitionKeys", StringHelper.XmlEncode(xml));

            CommandController controller = new CommandController(Settings, State);

            ExecuteResult result = await controller.ExecuteCommandAsync(command).ConfigureAwait(false);

            DataResult<List<RecentPartitionItem>> dataResult = new DataResult<List<RecentPartitionItem>>(result);

            if (dataResult.CompletedWithoutErrors)
            {
                XElement recentPartitionItemsElement = result.ResultXml.Element("RecentPartitionItems");

                RecentPartitionItemLoader loader = new RecentPartitionItemLoader();

                dataResult.Result = loader.CreateListFromXml(recentPartitionItemsElement).ToList();
            }

            this.processDataResult<List<RecentPartitionItem>>(dataResult, null);

            return dataResult;
        }

        /// <summary>
        /// Callback form of SaveRecentItemsAsync with the same request and parsing; it returns
        /// before the reply arrives, and resultHandler gets the DataResult from inside the
        /// ExecuteCommand callback.
        /// </summary>
        public void SaveRecentItems(IEnumerable<PartitionKey> partitionKeys, DataResultHandler<List<RecentPartitionItem>> resultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.SaveRecentItems);

            XElement element = new PartitionKeyLoader().CreateListXml(partitionKeys);
            string xml = element.ToString();

            command.AddParameter("PartitionKeys", StringHelper.XmlEncode(xml));

            CommandController controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResult =>
            {
                DataResult<List<RecentPartitionItem>> dataResult = new DataResult<List<RecentPartitionItem>>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    XElement recentPartitionItemsElement = executeResult.ResultXml.Element("RecentPartitionItems");

                    RecentPartitionItemLoader loader = new RecentPartitionItemLoader();

                    dataResult.Result = loader.CreateListFromXml(recentPartitionItemsElement).ToList();
                }

                this.processDataResult<List<RecentPartitionItem>>(dataResult, resultHandler);
            });
        }

        /// <summary>
        /// Unlike the list queries, this checks for the PartitionInfo element, so a successful
        /// reply without it leaves Result unassigned rather than calling the loader with null.
        /// </summary>
        public void GetPartitionInfo(long partitionId, DataResultHandler<PartitionInfo> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetInfo);
            command.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResult =>
            {
                DataResult<PartitionInfo> dataResult = new DataResult<PartitionInfo>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    XElement partitionInfoElement = executeResult.ResultXml.Element("PartitionInfo");
                    if (partitionInfoElement != null)
                    {
                        dataResult.Result = new PartitionInfoLoader().CreateFromXml(partitionInfoElement);
                    }
                }

                this.processDataResult<PartitionInfo>(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// IncludeParents is only added when true; passing false omits the parameter rather than
        /// sending false.
        /// </summary>
        public async Task<DataResult<PartitionItemCollection>> GetPartitionItemAsync(PartitionItem partitionItem, bool includeParents)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetItem);
            addPartitionItemParameters(partitionItem, ref command);
            if (includeParents)
                command.AddParameter("IncludeParents", true);

            return await executePartitionCommandAsync(command).ConfigureAwait(false);

        }

        /// <summary>
        /// Sends the parent's identifying fields plus the requested type and state, with state
        /// defaulting to Live when the caller gives none.
        /// </summary>
        public async Task<DataResult<PartitionItemCollection>> GetPartitionItemsAsync(PartitionItem parent, PartitionItemType itemType, PartitionItemState itemState = PartitionItemState.Live)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetItems);
            addPartitionItemParameters(parent, ref command);
            command.AddParameter("ItemType", itemType);
            command.AddParameter("ItemState", itemState);

            return await executePartitionCommandAsync(command).ConfigureAwait(false);
        }

        /// <summary>
        /// This is the only command in this class that sets ServiceType, routing it to the Gateway
        /// service.
        /// </summary>
        public void GetStartupPartitionForAccount(DataResultHandler<PartitionKey> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetStartupPartitionForAccount) { ServiceType = service.ServiceType.Gateway };

            CommandController controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResult =>
            {
                DataResult<PartitionKey> dataResult = new DataResult<PartitionKey>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    // The PartitionKey element is read without a null check before going to the
                    // loader.
                    XElement element = executeResult.ResultXml.Element("PartitionKey");

                    PartitionKeyLoader loader = new PartitionKeyLoader();

                    dataResult.Result = loader.CreateFromXml(element);
                }

                this.processDataResult<PartitionKey>(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// AppHostType is sent only for a non-empty value; null and the empty string both leave it
        /// out.
        /// </summary>
        public async Task<DataResult<Menu>> GetPartitionMenuAsync(long partitionId, string appHostType = null)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetMenu);
            command.AddParameter("PartitionId", partitionId);
            if (!string.IsNullOrEmpty(appHostType))
            {
                command.AddParameter("AppHostType", appHostType);
            }

            CommandController controller = new CommandController(Settings, State);

            ExecuteResult result = await controller.ExecuteCommandAsync(command).ConfigureAwait(false);

            DataResult<Menu> dataResult = new DataResult<Menu>(result);

            if (dataResult.CompletedWithoutErrors)
            {
                XElement menuElement = result.ResultXml.Element("Menu");
                if (menuElement != null)
                {
                    dataResult.Result = new MenuLoader().CreateFromXml(menuElement);
                }
            }

            this.processDataResult<Menu>(dataResult, null);

            return dataResult;
        }

        /// <summary>
        /// Sends the same five identifying fields for both items, prefixed Source and Target. The
        /// caller's handler is passed straight to ExecuteCommand, so it gets the raw ExecuteResult
        /// with no DataResult or processDataResult step.
        /// </summary>
        public void MovePartitionItem(PartitionItem source, PartitionItem target, ExecuteResultHandler executeResultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.MoveItem);
            command.AddParameter("SourceAppName", source.AppName);
            command.AddParameter("SourceEntityDefName", source.EntityDefName);
            command.AddParameter("SourceEntityId", source.EntityId);
            command.AddParameter("SourcePartitionId", source.PartitionId);
            command.AddParameter("SourceType", source.Type);
            command.AddParameter("TargetAppName", target.AppName);
            command.AddParameter("TargetEntityDefName", target.EntityDefName);
            command.AddParameter("TargetEntityId", target.EntityId);
            command.AddParameter("TargetPartitionId", target.PartitionId);
            command.AddParameter("TargetType", target.Type);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResultHandler);
        }

        /// <summary>
        /// The reply carries no payload, so processResult is used instead of processDataResult.
        /// </summary>
        public void SaveLastPartitionForAccount(string domainKey, long partitionId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.SaveLastPartitionForAccount);
            command.AddParameter("DomainKey", domainKey);
            command.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Unlike the other awaitable methods, this await has no ConfigureAwait(false), and the
        /// method returns the ExecuteResult itself instead of a DataResult.
        /// </summary>
        public async Task<ExecuteResult> SaveLastPartitionForAccountAsync(string domainKey, long partitionId)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.SaveLastPartitionForAccount);
            command.AddParameter("DomainKey", domainKey);
            command.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(Settings, State);

            var executeResult = await controller.ExecuteCommandAsync(command);
            
            processResult(executeResult, null);

            return executeResult;
        }

        /// <summary>
        /// Writes the five fields that identify a partition item; both item queries rely on this
        /// same parameter set.
        /// </summary>
        private void addPartitionItemParameters(PartitionItem partitionItem, ref Command command)
        {
            command.AddParameter("AppName", partitionItem.AppName);
            command.AddParameter("EntityDefName", partitionItem.EntityDefName);
            command.AddParameter("EntityId", partitionItem.EntityId);
            command.AddParameter("PartitionId", partitionItem.PartitionId);
            command.AddParameter("Type", partitionItem.Type);
        }

        /// <summary>
        /// Shared tail of GetPartitionItemAsync and GetPartitionItemsAsync: it runs the command and
        /// reads the PartitionItems element through the shared PartitionItemCollectionLoader
        /// instance.
        /// </summary>
        private async Task<DataResult<PartitionItemCollection>> executePartitionCommandAsync(Command command)
        {
            CommandController controller = new CommandController(Settings, State);

            ExecuteResult result = await controller.ExecuteCommandAsync(command).ConfigureAwait(false);

            DataResult<PartitionItemCollection> dataResult = new DataResult<PartitionItemCollection>(result);

            if (dataResult.CompletedWithoutErrors)
            {
                XElement partitionItemsElement = result.ResultXml.Element("PartitionItems");

                dataResult.Result = PartitionItemCollectionLoader.Instance.CreateFromXml(partitionItemsElement);
            }

            this.processDataResult<PartitionItemCollection>(dataResult, null);

            return dataResult;
        }
    }
}
