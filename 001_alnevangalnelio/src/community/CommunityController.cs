/*
 * Sends community commands for an entity: adding a community entity to a domain, and pulling
 * changes from the entity's community copy. Both methods put the entity definition name and a
 * community key into a Community command. They then execute it through CommandController with this
 * controller's settings and state, and pass the outcome to processResult.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.context;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.community
{
    public class CommunityController : ControllerBase
    {
        public CommunityController(ControllerSettings settings, ControllerState controllerState,
            ContextParameterCollection contextParameters)
            : base(settings, controllerState, contextParameters)
        {
        }

        public void AddToDomain(Entity communityEntity, string currentDomainKey, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Community, CommunityCommand.AddToDomain);
            command.AddParameter("EntityDefName", communityEntity.EntityDef);
            // The object cast routes the key through AddParameter(object), which stores the key's
            // ToString text, or an empty string for null.
            command.AddParameter("CommunityKey", (object) communityEntity.Key);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult result)
            {
                processResult(result, resultHandler);
            });
        }

        public void PullSyncFromCommunity(Entity entity, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Community, CommunityCommand.PullSync);
            command.AddParameter("EntityDefName", entity.EntityDef);
            // Needs a CommunityEntity attribute that holds an EntitySet with at least one entity.
            // Otherwise the null from the cast, or the index, throws before any command is sent.
            // The first entity's key is the one used.
            var communityEntity  = entity.GetAttribute("CommunityEntity").Value as EntitySet;
            command.AddParameter("CommunityKey", (object) communityEntity.Entities[0].Key);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult result)
            {
                processResult(result, resultHandler);
            });
        }
    }
}
