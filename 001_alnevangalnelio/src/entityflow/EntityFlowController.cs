/*
 * Client-side calls for entity flow operations. Each public method puts its arguments into a
 * Command for the EntityFlow feature, runs it through a new CommandController built from the
 * inherited Settings and State, and handles the ExecuteResult in a callback delegate. Most
 * callbacks wrap that result in a DataResult. When the command completed without errors, they read
 * a named element of ResultXml with a matching loader and then pass the DataResult on through the
 * inherited processDataResult. Entity flow instances are sent to the server as XML text produced
 * by EntityFlowInstanceLoader. The Async variants turn the callback style into Tasks with a
 * TaskCompletionSource that is completed inside the callback.
 */
#region
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.share;
using alnevan.galnelio.share.loader;
using alnevan.galnelio.xml;
#endregion

namespace alnevan.galnelio.entityflow
{
    public class EntityFlowController : ControllerBase
    {
        public EntityFlowController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Lists the entity flows for one app and partition. On success the EntityFlows element is
        /// loaded into a List; otherwise the DataResult built from the failed ExecuteResult is
        /// passed on with no Result assigned.
        /// </summary>
        public void GetEntityFlows(string appName, long partitionId,
                                              DataResultHandler<List<EntityFlow>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.GetEntityFlows);
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);

            // Each call builds its own CommandController over the same Settings and State, and the
            // callback runs whenever that controller reports the outcome.
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult) {
                DataResult<List<EntityFlow>> dataResult = new DataResult<List<EntityFlow>>(commandResult);
				
                // Only a result without errors is parsed, so a failed command never reaches the
                // loader.
                if (commandResult.CompletedWithoutErrors)
                {
                    XElement resultElement = commandResult.ResultXml.Element("EntityFlows");
                    EntityFlowLoader entityFlowLoader = new EntityFlowLoader();
                    dataResult.Result = entityFlowLoader.CreateListFromXml(resultElement).ToList();
                }

                processDataResult(dataResult, dataResultHandler);
            });

        }

		/// <summary>
		/// Fetches share participant app lists for a domain share. appsList is sent unchanged as a
		/// single string parameter and is not split or checked here.
		/// </summary>
		public void GetSharesForApps(string hostDomainShareId, string appsList, DataResultHandler<List<ShareParticipantAppList>> dataResultHandler)
        {
			Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.GetSharesForApps);
            command.AddParameter("HostDomainShareId", hostDomainShareId);
            command.AddParameter("AppsList", appsList);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult) {
                DataResult<List<ShareParticipantAppList>> dataResult = new DataResult<List<ShareParticipantAppList>>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
					XElement resultElement = executeResult.ResultXml.Element("ShareParticipantAppLists");
					
                    // A successful result without a ShareParticipantAppLists element leaves Result
                    // unassigned instead of producing an empty list.
                    if (resultElement != null)
                    {
                        ShareParticipantAppListLoader shareParticipantAppListLoader = new ShareParticipantAppListLoader();
                        // Each ShareParticipantAppList child element becomes one entry, and the
                        // child element name is passed to the loader explicitly.
                        List<ShareParticipantAppList> shareParticipantAppList = shareParticipantAppListLoader.CreateListFromXml(resultElement, "ShareParticipantAppList").ToList();
                        dataResult.Result = shareParticipantAppList;
                    }
    			}

                processDataResult(dataResult, dataResultHandler);
            });

        }

        /// <summary>
        /// Requests the process options for one source entity definition. The source arguments are
        /// sent under the plain AppName, EntityDefName and PartitionId parameter names.
        /// </summary>
        public void GetEntityFlowProcessOptions(string sourceAppName, string sourceEntityDefName, long sourcePartitionId,
                                              DataResultHandler<EntityFlowProcessOptions> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.GetEntityFlowsProcessOptions);
            command.AddParameter("AppName", sourceAppName);
            command.AddParameter("EntityDefName", sourceEntityDefName);
            command.AddParameter("PartitionId", sourcePartitionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult) {
                DataResult<EntityFlowProcessOptions> dataResult = new DataResult<EntityFlowProcessOptions>(commandResult);
				
                if (commandResult.CompletedWithoutErrors)
                {
                    XElement resultElement = commandResult.ResultXml.Element("EntityFlowProcessOptions");
                    EntityFlowProcessOptionsLoader entityFlowProcessOptionsLoader = new EntityFlowProcessOptionsLoader();
                    // Builds a single options object, not a list, from the
                    // EntityFlowProcessOptions element.
                    dataResult.Result = entityFlowProcessOptionsLoader.CreateFromXml(resultElement);
                }

                processDataResult(dataResult, dataResultHandler);
            });

        }

        /// <summary>
        /// Task form of GetEntityFlowProcessOptions. The task completes with whatever DataResult
        /// reaches the handler, failed ones included, so callers must check its status; this code
        /// never faults the task.
        /// </summary>
        public Task<DataResult<EntityFlowProcessOptions>> GetEntityFlowProcessOptionsAsync(string sourceAppName, string sourceEntityDefName, long sourcePartitionId)
        {
            TaskCompletionSource<DataResult<EntityFlowProcessOptions>> taskCompletionSource = new TaskCompletionSource<DataResult<EntityFlowProcessOptions>>();

            GetEntityFlowProcessOptions(sourceAppName, sourceEntityDefName, sourcePartitionId, delegate(DataResult<EntityFlowProcessOptions> dataResult) {
                taskCompletionSource.SetResult(dataResult);
            });

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Checks the status of a flow by its id. The raw ExecuteResult is forwarded through
        /// processExecuteResult with no XML parsing here.
        /// </summary>
        public void GetStatus(string flowId, ExecuteResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.CheckEntityFlowStatus);
            command.AddParameter("FlowId", flowId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult) {
                processExecuteResult(commandResult, resultHandler);
            });
        }

        /// <summary>
        /// Runs a multi-entity flow and returns one state per processed entity. Unlike the other
        /// methods, it completes the task straight from the callback and does not go through
        /// processDataResult.
        /// </summary>
        public Task<DataResult<IEnumerable<EntityFlowState>>> ProcessMultiAsync(EntityFlowInstance entityFlowInstance)
        {
            TaskCompletionSource<DataResult<IEnumerable<EntityFlowState>>> taskCompletion = new TaskCompletionSource<DataResult<IEnumerable<EntityFlowState>>>();

            Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.ProcessMultiEntityFlow);
            EntityFlowInstanceLoader entityFlowInstanceLoader = new EntityFlowInstanceLoader();
            // The instance is serialized by its loader and sent as XML text in one parameter.
            command.AddParameter("EntityFlowInstance", entityFlowInstanceLoader.CreateXml(entityFlowInstance).ToString());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                // The state loader is given the single and collection element names, plus the
                // session from Settings.
                EntityFlowStateLoader stateLoader = new EntityFlowStateLoader("EntityFlowState", "EntityFlowStates", Settings.Session);
                DataResult<IEnumerable<EntityFlowState>> dataResult = new DataResult<IEnumerable<EntityFlowState>>(commandResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    List<EntityFlowState> stateList = new List<EntityFlowState>();

                    // Every EntityFlowState child of EntityFlowStates becomes one list entry, in
                    // document order. An EntityFlowStates element with no children gives an empty
                    // list.
                    foreach (var xElement in commandResult.ResultXml.Element("EntityFlowStates").Elements("EntityFlowState"))
                    {
                        var s = stateLoader.CreateFromXml(xElement);
                        stateList.Add(s);
                    }
                    dataResult.Result = stateList;
                }
                // The task is set for both success and failure, so a failed command shows up as a
                // DataResult with no Result, not as an exception.
                taskCompletion.SetResult(dataResult);
            });

            return taskCompletion.Task;
        }

        /// <summary>
        /// Task form of Process. With a null instance, Process sends nothing and never calls the
        /// handler, so the returned task stays pending.
        /// </summary>
        public Task<DataResult<EntityFlowState>> ProcessAsync(EntityFlowInstance entityFlowInstance)
        {
            TaskCompletionSource<DataResult<EntityFlowState>> taskCompletionSource = new TaskCompletionSource<DataResult<EntityFlowState>>();

            Process(entityFlowInstance, delegate(DataResult<EntityFlowState> dataResult)
            {
                taskCompletionSource.SetResult(dataResult);
            });

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Runs a single entity flow and yields one EntityFlowState. A null instance returns at
        /// once: no command is sent and the handler is not called.
        /// </summary>
        public void Process(EntityFlowInstance entityFlowInstance, DataResultHandler<EntityFlowState> dataResultHandler)
        {
            if (entityFlowInstance == null)
            {
                return;
            }

            Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.ProcessEntityFlow);
            EntityFlowInstanceLoader entityFlowInstanceLoader = new EntityFlowInstanceLoader();
            command.AddParameter("EntityFlowInstance", entityFlowInstanceLoader.CreateXml(entityFlowInstance).ToString());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult) {
                EntityFlowStateLoader stateLoader = new EntityFlowStateLoader("EntityFlowState", "EntityFlowStates", Settings.Session);
                DataResult<EntityFlowState> dataResult = new DataResult<EntityFlowState>(commandResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    // The state is read from a single EntityFlowState element, not from the
                    // collection form that ProcessMultiAsync reads.
                    XElement resultElement = commandResult.ResultXml.Element("EntityFlowState");
                    EntityFlowState entityFlowState = stateLoader.CreateFromXml(resultElement);
                    dataResult.Result = entityFlowState;
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Asks the server to resolve the references of the entity given by its numeric id and
        /// definition name. The Entity element of the reply is loaded with an EntityLoader created
        /// with a null argument.
        /// </summary>
        public void ResolveReferences(long entityId, string entityDef, DataResultHandler<Entity> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.ResolveReferences);
            EntityFlowInstanceLoader entityFlowInstanceLoader = new EntityFlowInstanceLoader();
            command.AddParameter("EntityId", entityId);
            command.AddParameter("EntityDef", entityDef);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult) {
                EntityLoader entityLoader = new EntityLoader(null);
                DataResult<Entity> dataResult = new DataResult<Entity>(commandResult);

                XElement resultElement = commandResult.ResultXml.Element("Entity");
                Entity entity = entityLoader.CreateFromXml(resultElement);
                dataResult.Result = entity;

                processDataResult(dataResult, dataResultHandler);
            });

        }

        /// <summary>
        /// Overload that identifies the entity by its EntityKey. The key is sent in string form
        /// under EntityKey instead of EntityId; the callback matches the id overload.
        /// </summary>
        public void ResolveReferences(EntityKey entityKey, string entityDef, DataResultHandler<Entity> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.EntityFlow, EntityFlowCommand.ResolveReferences);
            EntityFlowInstanceLoader entityFlowInstanceLoader = new EntityFlowInstanceLoader();
            command.AddParameter("EntityKey", entityKey.ToString());
            command.AddParameter("EntityDef", entityDef);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult) {
                EntityLoader entityLoader = new EntityLoader(null);
                DataResult<Entity> dataResult = new DataResult<Entity>(commandResult);

                XElement resultElement = commandResult.ResultXml.Element("Entity");
                Entity entity = entityLoader.CreateFromXml(resultElement);
                dataResult.Result = entity;

                processDataResult(dataResult, dataResultHandler);
            });

        }
    }
}
