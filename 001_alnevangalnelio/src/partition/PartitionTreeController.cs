/*
 * Fetches partition tree nodes by sending partition-tree commands through a CommandController and
 * turning the XML reply into PartitionTreeItem objects. Each public method follows the same path.
 * It builds a Command for the PartitionTree feature, adds at most one parameter, and runs it on a
 * fresh CommandController made from this controller's Settings and State. The result callback
 * wraps the raw result in a DataResult, parses the expected XML element with
 * PartitionTreeItemLoader, and passes the DataResult to processDataResult. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System.Linq;
using System.Collections.Generic;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.partition.loader;

namespace alnevan.galnelio.partition
{
    public class PartitionTreeController : ControllerBase
    {
        public PartitionTreeController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        /// <summary>
        /// Asks for the tree's root node, and the command carries no parameters. The handler gets a
        /// DataResult whose Result stays unset when the command reports errors or the reply has no
        /// PartitionTreeItem element.
        /// </summary>
        public void GetRoot(DataResultHandler<PartitionTreeItem> dataHandler)
        {
            var command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.GetRoot);
            // A new CommandController is built for each call, so only Settings and State carry
            // over from earlier requests.
            var commandCtrl = new CommandController(Settings, State);
            commandCtrl.ExecuteCommand(command, executeResult =>
                {
                    var dataResult = new DataResult<PartitionTreeItem> (executeResult);
                    // Parsing is skipped on failure, but the DataResult still carries the outcome
                    // of executeResult to the handler.
                    if (dataResult.CompletedWithoutErrors)
                    {
                        // Element matches only a direct child with this name, so an absent element
                        // leaves Result at its default rather than throwing.
                        var xmlPartitionTreeItem = executeResult.ResultXml.Element("PartitionTreeItem");
                        if (xmlPartitionTreeItem != null)
                        {
                            dataResult.Result = new PartitionTreeItemLoader().CreateFromXml(xmlPartitionTreeItem);
                        }
                    }
                    // Reached on the success, error and empty-reply paths alike, so the handler is
                    // called once each time the callback runs and parsing does not throw.
                    processDataResult(dataResult, dataHandler);
                }
            );
        }
        
        /// <summary>
        /// Lists the direct children of parentItem, sending its Id as the PartitionId parameter.
        /// parentItem must not be null, because its Id is read before the command is sent.
        /// </summary>
        public void GetChildren(PartitionTreeItem parentItem, DataResultHandler<List<PartitionTreeItem>> dataHandler)
        {
            var command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.GetChildren);
            command.AddParameter("PartitionId", parentItem.Id);
            var commandCtrl = new CommandController(Settings, State);
            commandCtrl.ExecuteCommand(command, executeResult =>
                {
                    var dataResult = new DataResult<List<PartitionTreeItem>>(executeResult);
                    if (dataResult.CompletedWithoutErrors)
                    {
                        var xmlPartitionTreeItems = executeResult.ResultXml.Element("PartitionTreeItems");
                        if (xmlPartitionTreeItems != null)
                        {
                            // The loader's list method reads the PartitionTreeItems element, and
                            // ToList produces the List type the handler expects.
                            dataResult.Result = new PartitionTreeItemLoader().CreateListFromXml(xmlPartitionTreeItems).ToList();
                        }
                    }
                    processDataResult(dataResult, dataHandler);
                });
        }
        
        /// <summary>
        /// Looks up a single partition by its numeric id, with the same parsing and error handling
        /// as GetRoot.
        /// </summary>
        public void FindPartition(long partitionId, DataResultHandler<PartitionTreeItem> dataHandler)
        {
            var command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.FindPartition);
            command.AddParameter("PartitionId", partitionId);
            var commandCtrl = new CommandController(Settings, State);
            commandCtrl.ExecuteCommand(command, executeResult=>
                {
                    var dataResult = new DataResult<PartitionTreeItem>(executeResult);
                    if (dataResult.CompletedWithoutErrors)
                    {
                        var xmlPartitionTreeItem = executeResult.ResultXml.Element("PartitionTreeItem");
                        if (xmlPartitionTreeItem != null)
                        {
                            dataResult.Result = new PartitionTreeItemLoader().CreateFromXml(xmlPartitionTreeItem);
                        }
                    }
                    processDataResult(dataResult, dataHandler);
                });
        }

        /// <summary>
        /// Looks up a partition by a path string. The path is sent as given in the Path parameter,
        /// with no checks here.
        /// </summary>
        public void FindPartitionByPath(string path, DataResultHandler<PartitionTreeItem> dataHandler)
        {
            var command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.FindPartitionByPath);
            command.AddParameter("Path", path);
            var commandCtrl = new CommandController(Settings, State);
            commandCtrl.ExecuteCommand(command, executeResult =>
                {
                    var dataResult = new DataResult<PartitionTreeItem>(executeResult);
                    if (dataResult.CompletedWithoutErrors)
                    {
                        var xmlPartitionTreeItem = executeResult.ResultXml.Element("PartitionTreeItem");
                        if (xmlPartitionTreeItem != null)
                        {
                            dataResult.Result = new PartitionTreeItemLoader().CreateFromXml(xmlPartitionTreeItem);
                        }
                    }
                    processDataResult(dataResult, dataHandler);
                });
        }

        /// <summary>
        /// Fetches the parent of the partition with the given id. A reply without a
        /// PartitionTreeItem element yields a DataResult with no Result, as in GetRoot.
        /// </summary>
        public void GetParent(long partitionId, DataResultHandler<PartitionTreeItem> dataHandler)
        {
            var command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.GetParent);
            command.AddParameter("PartitionId", partitionId);
            var commandCtrl = new CommandController(Settings, State);
            commandCtrl.ExecuteCommand(command, executeResult =>
                {
                    var dataResult = new DataResult<PartitionTreeItem>(executeResult);
                    if (dataResult.CompletedWithoutErrors)
                    {
                        var xmlPartitionTreeItem = executeResult.ResultXml.Element("PartitionTreeItem");
                        if (xmlPartitionTreeItem != null)
                        {
                            dataResult.Result = new PartitionTreeItemLoader().CreateFromXml(xmlPartitionTreeItem);
                        }
                    }
                    processDataResult(dataResult, dataHandler);
                });
        }
    }
}
