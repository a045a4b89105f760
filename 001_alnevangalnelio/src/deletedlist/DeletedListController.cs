/*
 * Asks the server for one entity's deleted items and turns the reply's "Files" element into a list
 * of FileItem objects. The command runs through a CommandController built from this controller's
 * settings and state. Inside the callback the outcome is wrapped in a DataResult, which
 * processDataResult then hands to the caller's handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;

namespace alnevan.galnelio.deletedlist
{
    /// <summary>
    /// The deleted list controller handles all interactions with deleted item for a profile.
    /// </summary>
    public class DeletedListController : ControllerBase
    {
        public DeletedListController(ControllerSettings settings, ControllerState controllerState)
        : base(settings, controllerState)
        {
        }

        /// <summary>
        /// The handler is always called; Result is set only on success when the reply holds a
        /// "Files" element.
        /// </summary>
        public void GetDeletedListItemViews(long entityId, DataResultHandler<List<FileItem>> resultHandler)
        {
            Command getDeletedListItemViewsCommand = new Command(PlatformFeature.Entity, EntityCommand.GetDeletedListItemViews);
            // EntityId is the only parameter sent with the command.
            getDeletedListItemViewsCommand.AddParameter("EntityId", entityId);
            
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getDeletedListItemViewsCommand,  executeResult =>
            {
                // Building the DataResult from executeResult carries over its error state; Result
                // stays unset unless the branch below fills it.
                var result = new DataResult<List<FileItem>>(executeResult);

                if(result.CompletedWithoutErrors)
                {
                    FileItemLoader fileItemLoader = new FileItemLoader(Settings.Session);
                    // Element("Files") looks only at direct children of ResultXml; without that
                    // element Result stays unset rather than becoming an empty list.
                    XElement filesElement =  executeResult.ResultXml.Element("Files");

                    if(filesElement != null)
                    {
                        result.Result = fileItemLoader.CreateListFromXml(filesElement).ToList();
                    }
                }

                // Runs on both success and failure, so the handler also receives error results.
                processDataResult(result, resultHandler);
            });
        }
    }
}
