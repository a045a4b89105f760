/*
 * Asks the platform to browse one entity by id and hands the parsed result to a handler the caller
 * supplies. Browse packs the id into an EntityBrowse command and runs it through a
 * CommandController built from this controller's settings and state. The callback then reads an
 * EntityBrowseResult element from the command's result XML.
 */
using System.Xml.Linq;

using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity
{
    public class EntityBrowseController : ControllerBase
    {
        public EntityBrowseController(ControllerSettings settings, ControllerState state) : base (settings, state)
        {
        }


        /// <summary>
        /// Browses the specified entity.
        /// </summary>
        /// <param name="entityBrowseRequest"></param>
        /// <param name="entityBrowseResultHandler"></param>
        public void Browse(EntityBrowseRequest entityBrowseRequest, DataResultHandler<EntityBrowseResult> entityBrowseResultHandler)
        {
            Command command = new Command(PlatformFeature.EntityBrowse, EntityBrowseCommand.Browse);
            // The id travels as a string parameter named EntityId.
            command.AddParameter("EntityId", entityBrowseRequest.EntityId.ToString());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate (ExecuteResult commandResult)
                {
                    DataResult<EntityBrowseResult> browseResult = new DataResult<EntityBrowseResult>(commandResult);

                    // The result element is read only when the command completed without errors;
                    // otherwise, or if the element is missing, Result is left unassigned.
                    if (commandResult.CompletedWithoutErrors)
                    {
                        XElement resultElement = commandResult.ResultXml.Element("EntityBrowseResult");
                        if(resultElement != null)
                        {
                            EntityBrowseResultLoader loader = new EntityBrowseResultLoader(Settings.Session);
                            browseResult.Result = loader.CreateFromXml(resultElement);
                        }
                    }

                    // processDataResult receives the DataResult built from commandResult in every
                    // case, errors included, together with the caller's handler.
                    processDataResult(browseResult, entityBrowseResultHandler);
                }
            );
        }
    }
}
