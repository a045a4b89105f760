/*
 * EntityController turns entity operations into platform requests and reports their outcomes
 * through caller-supplied callbacks. Most methods build a Command for the Entity feature and fill
 * it with named parameters. Each then creates a fresh CommandController from the inherited
 * Settings, State and ContextParameters and executes the command. The callbacks either pass the
 * raw execute result straight through, or wrap it in a DataResult, parse ResultXml with a loader
 * and hand it to processDataResult. Saves instead go through an ApiServiceRequest sent by a domain
 * service, and single-entity reads go through a DataSourceController query. The class adds no
 * fields of its own, so its calls do not depend on each other's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.common.loader;
using alnevan.galnelio.condition;
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.data.builder;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.partition;
using alnevan.galnelio.portableview;
using alnevan.galnelio.portableview.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.save;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.entity
{
	/// <summary>
	/// Every public method is callback based. The result arrives through the handler passed in
	/// rather than as a return value; DeleteEntityAsync is the only one that returns a Task.
	/// </summary>
	public class EntityController : ControllerBase
	{
		/// <summary>
		/// Only forwards to the base constructor; contextParameters may be left out, in which case
		/// null is passed on.
		/// </summary>
		public EntityController(ControllerSettings settings, ControllerState controllerState,
		                        ContextParameterCollection contextParameters = null)
			: base(settings, controllerState, contextParameters)
		{
		}

		/// <summary>
		/// The fixed parameters are taken from the arguments and from targetItem, so targetItem
		/// must not be null. The caller's extra pairs are appended afterwards.
		/// </summary>
		public void CopyToPartition(long entityId, string entityDefName, string sourceDataSource,
		                            PartitionItem targetItem, IEnumerable<CommandParameterPair> parameters,
		                            ExecuteResultHandler executeResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.CopyToPartition);

			command.AddParameter("EntityId", entityId);
			command.AddParameter("EntityDefName", entityDefName);
			command.AddParameter("SourceDataSource", sourceDataSource);
			command.AddParameter("TargetPartitionId", targetItem.PartitionId);
			command.AddParameter("TargetEntityDefName", targetItem.EntityDefName);
			command.AddParameter("AppName", targetItem.AppName);

			// parameters must not be null, because foreach over a null sequence throws
			// NullReferenceException before the command is sent.
			foreach (var parameter in parameters)
			{
				command.AddParameter(parameter.Key, parameter.Value);
			}

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResultHandler);
		}

		/// <summary>
		/// The parameters are the same as in CopyToPartition plus three file-batch values. The
		/// batch domain key, batch id and originalFilePath are sent as FileBatchDomainKey,
		/// FileBatchId and FileBatchPath.
		/// </summary>
		public void BulkCopyToPartition(long entityId, string entityDefName, string sourceDataSource,
		                                PartitionItem targetItem, string batchDomainKey, string batchId,
		                                string originalFilePath,
		                                IEnumerable<CommandParameterPair> parameters,
		                                ExecuteResultHandler executeResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.BulkCopyToPartition);

			command.AddParameter("FileBatchDomainKey", batchDomainKey);
			command.AddParameter("FileBatchId", batchId);
			command.AddParameter("FileBatchPath", originalFilePath);
			command.AddParameter("EntityId", entityId);
			command.AddParameter("EntityDefName", entityDefName);
			command.AddParameter("SourceDataSource", sourceDataSource);
			command.AddParameter("TargetPartitionId", targetItem.PartitionId);
			command.AddParameter("TargetEntityDefName", targetItem.EntityDefName);
			command.AddParameter("AppName", targetItem.AppName);

			// As in CopyToPartition, the extra pairs are added after the fixed ones, and a null
			// sequence throws here.
			foreach (var parameter in parameters)
			{
				command.AddParameter(parameter.Key, parameter.Value);
			}

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResultHandler);
		}

		/// <summary>
		/// The partition and id are read from entity.Key. The lambda adapts the handler so the
		/// caller receives the execute result unchanged as a Result.
		/// </summary>
		public void DeleteEntity(Entity entity, string appName, ResultHandler resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.DeleteEntity);
			command.AddParameter("PartitionId", entity.Key.PartitionId);
			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("AppName", appName);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { resultHandler.Invoke(executeResult); });
		}

		/// <summary>
		/// This overload sends several entities in one EntitiesId string instead of an EntityId.
		/// The partition id is given explicitly rather than read from an entity key.
		/// </summary>
		public void DeleteEntity(string entitiesId, long partitionId, string appName, ResultHandler resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.DeleteEntity);
			command.AddParameter("PartitionId", partitionId);
			command.AddParameter("EntitiesId", entitiesId);
			command.AddParameter("AppName", appName);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { resultHandler.Invoke(executeResult); });
		}

		/// <summary>
		/// Wraps the callback overload in a TaskCompletionSource, so the task completes when the
		/// handler fires. Failures arrive as a completed task whose Result carries them, not as a
		/// faulted task. If the callback never runs, the task never completes.
		/// </summary>
		public Task<Result> DeleteEntityAsync(string entitiesId, long partitionId, string appName)
		{
			var taskCompletionSource = new TaskCompletionSource<Result>();
			// SetResult may only succeed once; a second invocation of the handler would throw
			// InvalidOperationException.
			DeleteEntity(entitiesId, partitionId, appName, result => { taskCompletionSource.SetResult(result); });
			return taskCompletionSource.Task;
		}

		/// <summary>
		/// DeactivateReferenceLinks is always sent and defaults to true when the caller omits it.
		/// </summary>
		public void DeactivateEntity(Entity entity, ResultHandler resultHandler, bool deactivateReferenceLinks = true)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.DeactivateEntity);
			command.AddParameter("PartitionId", entity.Key.PartitionId);
			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("EntityDefName", entity.EntityDef);
			command.AddParameter("DeactivateReferenceLinks", deactivateReferenceLinks);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { resultHandler.Invoke(executeResult); });
		}

		/// <summary>
		/// This bulk overload sends no DeactivateReferenceLinks parameter at all, unlike the
		/// single-entity overload, which always includes it.
		/// </summary>
		public void DeactivateEntity(string entitiesId, long partitionId, string entityDefName,
		                             ResultHandler resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.DeactivateEntity);
			command.AddParameter("EntitiesId", entitiesId);
			command.AddParameter("PartitionId", partitionId);
			command.AddParameter("EntityDefName", entityDefName);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { resultHandler.Invoke(executeResult); });
		}

		/// <summary>
		/// Sends the entity's partition, id and entity definition name; the raw result goes back to
		/// the handler.
		/// </summary>
		public void RestoreEntity(Entity entity, ResultHandler resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.RestoreEntity);
			command.AddParameter("PartitionId", entity.Key.PartitionId);
			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("EntityDefName", entity.EntityDef);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { resultHandler.Invoke(executeResult); });
		}

		/// <summary>
		/// Same parameter set as RestoreEntity, but under the ActivateEntity command.
		/// </summary>
		public void ActivateEntity(Entity entity, ResultHandler resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.ActivateEntity);
			command.AddParameter("PartitionId", entity.Key.PartitionId);
			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("EntityDefName", entity.EntityDef);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { resultHandler.Invoke(executeResult); });
		}

		/// <summary>
		/// Identical to the other ActivateEntity overload, except that the flag is also sent under
		/// the parameter name AllowActivateWithInactives.
		/// </summary>
		public void ActivateEntity(Entity entity, bool allowInactivePartitions, ResultHandler resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.ActivateEntity);
			command.AddParameter("PartitionId", entity.Key.PartitionId);
			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("EntityDefName", entity.EntityDef);
			command.AddParameter("AllowActivateWithInactives", allowInactivePartitions);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { resultHandler.Invoke(executeResult); });
		}

		/// <summary>
		/// Only the entity id is sent; the partition in entityKey is not used. On success, the list
		/// is built from the Values element of the result.
		/// </summary>
		public void GetEntityPortableViewNames(EntityKey entityKey,
		                                       DataResultHandler<IEnumerable<StringValue>> resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetEntityPortableViewNames);
			command.AddParameter("EntityId", entityKey.Id);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<IEnumerable<StringValue>>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var loader = new StringValueLoader();
					result.Result = loader.CreateListFromXml(executeResult.ResultXml.Element("Values"));
				}

				processDataResult(result, resultHandler);
			});
		}

		/// <summary>
		/// Looks up portable view names by app, entity definition and partition rather than by
		/// entity. The PortableViewInfos element is parsed into PortableViewInfo items.
		/// </summary>
		public void GetAppEntityDefPortableViewNames(string appName, string entityDefName, long partitionId,
		                                             DataResultHandler<IEnumerable<PortableViewInfo>> resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetAppEntityDefPortableViewNames);
			command.AddParameter("AppName", appName);
			command.AddParameter("EntityDefName", entityDefName);
			command.AddParameter("PartitionId", partitionId);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<IEnumerable<PortableViewInfo>>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var loader = new PortableViewInfoLoader();
					result.Result = loader.CreateListFromXml(executeResult.ResultXml.Element("PortableViewInfos"));
				}

				processDataResult(result, resultHandler);
			});
		}

		/// <summary>
		/// includeReferences defaults to false and is always sent. On success the AlnevanFile
		/// element is parsed with a loader that is bound to the current session.
		/// </summary>
		public void GetAlnevanFileForEntityPortableView(long partitionId, long entityId, string entityViewName,
		                                              string reportName, DataResultHandler<AlnevanFile> resultHandler,
		                                              bool includeReferences = false)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetAlnevanFileForEntityPortableView);
			command.AddParameter("EntityId", entityId);
			command.AddParameter("EntityView", entityViewName);
			// A null or empty reportName omits the ReportName parameter entirely, rather than
			// sending an empty value.
			if (!String.IsNullOrEmpty(reportName))
				command.AddParameter("ReportName", reportName);
			command.AddParameter("PartitionId", partitionId);
			command.AddParameter("IncludeReferences", includeReferences);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<AlnevanFile>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var loader = new AlnevanFileLoader(Settings.Session);
					var alnevanFileXml = executeResult.ResultXml.Element("AlnevanFile");
					// A response without a AlnevanFile element leaves Result unset while still
					// reporting success.
					if (alnevanFileXml != null)
					{
						result.Result = loader.CreateFromXml(alnevanFileXml);
					}
				}

				processDataResult(result, resultHandler);
			});
		}

		/// <summary>
		/// includeLookups is passed through as given. On success the EntityDef element is parsed
		/// into a single EntityDef.
		/// </summary>
		public void GetEntityDef(string entityDefName, bool includeLookups, DataResultHandler<EntityDef> resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetEntityDef);
			command.AddParameter("EntityDefName", entityDefName);
			command.AddParameter("IncludeLookups", includeLookups);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<EntityDef>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var entityDefLoader = new EntityDefLoader();
					result.Result = entityDefLoader.CreateFromXml(executeResult.ResultXml.Element("EntityDef"));
				}

				processDataResult(result, resultHandler);
			});
		}

		/// <summary>
		/// Collects every Attribute element found anywhere under ResultXml. If there is none, the
		/// result is an empty sequence rather than null.
		/// </summary>
		public void GetEntityDefAttributes(long entityDefVersionId,
		                                   DataResultHandler<IEnumerable<EntityDefAttribute>> resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetEntityDefAttributes);
			command.AddParameter("EntityDefVersionId", entityDefVersionId);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<IEnumerable<EntityDefAttribute>>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var loader = new EntityDefAttributeLoader();
					// Select is lazy, so CreateFromXml runs only when the handler enumerates the
					// result, and runs again on every enumeration.
					result.Result = executeResult.ResultXml.Descendants("Attribute").Select(loader.CreateFromXml);
				}

				processDataResult(result, resultHandler);
			});
		}

		/// <summary>
		/// Unlike the version-id overload, this one searches only under the first
		/// EntityDefAttributes element. When that element is missing, Result is left unset instead
		/// of being an empty sequence.
		/// </summary>
		public void GetEntityDefAttributes(string entityDefName,
		                                   DataResultHandler<IEnumerable<EntityDefAttribute>> resultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetEntityDefAttributes);
			command.AddParameter("EntityDefName", entityDefName);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<IEnumerable<EntityDefAttribute>>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var loader = new EntityDefAttributeLoader();
					var entityDefAttributesXml = executeResult.ResultXml.Descendants("EntityDefAttributes")
					                                          .FirstOrDefault();
					if (entityDefAttributesXml != null)
					{
						var attributesXml = entityDefAttributesXml.Descendants("Attribute");
						// This sequence is also lazy; the attributes are built each time the
						// handler enumerates it.
						result.Result = attributesXml.Select(loader.CreateFromXml);
					}
				}

				processDataResult(result, resultHandler);
			});
		}

		/// <summary>
		/// On success, the State element is parsed into a lock state typed by EntityLock and
		/// EntityLockStateEnum. This gives the caller the lock's resulting state, not just success
		/// or failure.
		/// </summary>
		public void LockEntity(Entity entity, DataResultHandler<State<EntityLock, EntityLockStateEnum>> dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.Lock);

			command.AddParameter("PartitionId", entity.Key.PartitionId);
			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("EntityDefName", entity.EntityDef);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<State<EntityLock, EntityLockStateEnum>>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var stateXml = executeResult.ResultXml.Element("State");
					var loader = new StateLoader<EntityLock, EntityLockStateEnum>();
					result.Result = loader.CreateFromXml(stateXml);
				}

				processDataResult(result, dataResultHandler);
			});
		}

		/// <summary>
		/// The bulk variant sends PartitionId as a string via ToString, while LockEntity sends the
		/// long. It parses no lock state; the handler receives only the raw result.
		/// </summary>
		public void LockEntities(string entitiesId, long partitionId, string entityDefName, ResultHandler dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.Lock);

			command.AddParameter("PartitionId", partitionId.ToString());
			command.AddParameter("EntitiesId",entitiesId);
			command.AddParameter("EntityDefName", entityDefName);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => dataResultHandler.Invoke(executeResult));
		}

		/// <summary>
		/// Sends the same key and definition parameters as LockEntity, but the handler receives
		/// only the raw result.
		/// </summary>
		public void UnlockEntity(Entity entity, ResultHandler dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.Unlock);

			command.AddParameter("PartitionId", entity.Key.PartitionId);
			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("EntityDefName", entity.EntityDef);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => dataResultHandler.Invoke(executeResult));
		}

		/// <summary>
		/// Mirrors LockEntities: PartitionId goes as a string, and no state is parsed.
		/// </summary>
		public void UnlockEntities(string entitiesId, long partitionId, string entityDefName, ResultHandler dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.Unlock);

			command.AddParameter("PartitionId", partitionId.ToString());
			command.AddParameter("EntitiesId", entitiesId);
			command.AddParameter("EntityDefName", entityDefName);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => dataResultHandler.Invoke(executeResult));
		}

		/// <summary>
		/// Only the entity's id and definition name are sent; its current partition is not. The
		/// target partition id, target name and app name are each added only when non-empty.
		/// </summary>
		public void MoveToPartition(Entity entity, string targetPartitionId, string targetPartitionName, string appName, ResultHandler dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.MoveToPartition);

			command.AddParameter("EntityId", entity.Key.Id);
			command.AddParameter("EntityDefName", entity.EntityDef);
			if (!string.IsNullOrEmpty(targetPartitionId))
			{
				// The target partition travels under the key PartitionId. In this command that key
				// names the destination, not the source.
				command.AddParameter("PartitionId", targetPartitionId);
			}
			if (!string.IsNullOrEmpty(targetPartitionName))
			{
				// The key is spelled targetPartitionName, with a lowercase first letter, unlike
				// the other keys in this class.
				command.AddParameter("targetPartitionName", targetPartitionName);
			}
			if (!string.IsNullOrEmpty(appName))
			{
				command.AddParameter("AppName", appName);
			}

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => dataResultHandler.Invoke(executeResult));
		}

		/// <summary>
		/// The bulk form takes an EntitiesId string and applies the same optional-parameter rules
		/// as the single-entity overload.
		/// </summary>
		public void MoveToPartition(string entitiesId, string targetPartitionId, string targetPartitionName, string appName, ResultHandler dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.MoveToPartition);

			command.AddParameter("EntitiesId", entitiesId);
			if (!string.IsNullOrEmpty(targetPartitionId))
			{
				command.AddParameter("PartitionId", targetPartitionId);
			}
			if (!string.IsNullOrEmpty(targetPartitionName))
			{
				command.AddParameter("targetPartitionName", targetPartitionName);
			}
			if (!string.IsNullOrEmpty(appName))
			{
				command.AddParameter("AppName", appName);
			}

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => dataResultHandler.Invoke(executeResult));
		}

		/// <summary>
		/// Saves a single entity through the domain service rather than through a command. The
		/// SaveRequest here carries only the workflow context; no SaveSettings or ContextParameters
		/// are set.
		/// </summary>
		public void SaveEntity(Entity entity, WorkflowContext workflowContext,
		                       SaveResultHandler saveResultHandler)
		{
			var createRequest = new SaveRequest
			{
				WorkflowContext = workflowContext
			};
			createRequest.EntitySet.Entities.Add(entity);
			// TotalRecords is maintained by hand, so it must be incremented alongside every entity
			// that is added.
			createRequest.EntitySet.TotalRecords++;

			var apiServiceRequest = new ApiServiceRequest(Settings.ServiceSettings);
			apiServiceRequest.AddCreate(createRequest);

			var service = DomainServiceFactory.Create(Settings.ServiceSettings);
			service.ExecuteRequest(apiServiceRequest, result =>
			{
				// The service answers with a combined result, so this request's response is picked
				// out by the SaveRequest's Id.
				var saveResponse = result.FindSaveById(createRequest.Id);
				processCreateResult(saveResponse, saveResultHandler);
			});
		}

		/// <summary>
		/// Delegates with null SaveSettings.
		/// </summary>
		public void SaveEntities(IEnumerable<Entity> entities, WorkflowContext workflowContext, SaveResultHandler saveResultHandler)
		{
			SaveEntities(entities, workflowContext, null, saveResultHandler);
		}

		/// <summary>
		/// All entities go in one SaveRequest inside one ApiServiceRequest. An empty sequence still
		/// sends a request, with zero entities and TotalRecords at 0.
		/// </summary>
		public void SaveEntities(IEnumerable<Entity> entities, WorkflowContext workflowContext, SaveSettings saveSettings, SaveResultHandler saveResultHandler)
		{
			var createRequest = new SaveRequest
			{
				Settings = saveSettings,
				WorkflowContext = workflowContext,
				ContextParameters = ContextParameters
			};
			// entities is enumerated exactly once here. TotalRecords ends equal to the number of
			// entities added; for example, three entities give 3.
			foreach (var entity in entities)
			{
				createRequest.EntitySet.Entities.Add(entity);
				createRequest.EntitySet.TotalRecords++;
			}

			var apiServiceRequest = new ApiServiceRequest(Settings.ServiceSettings);
			apiServiceRequest.AddCreate(createRequest);

			var service = DomainServiceFactory.Create(Settings.ServiceSettings);
			service.ExecuteRequest(apiServiceRequest, result =>
			{
				if (result.CompletedWithoutErrors)
				{
					var saveResponse = result.FindSaveById(createRequest.Id);
					// If the service reports success but holds no response for this request's Id,
					// an error SaveResult is built. This ensures saveResultHandler is still
					// invoked with a failure.
					if (saveResponse == null)
					{
						saveResponse = new service.save.SaveResult();
						saveResponse.AddError(new ErrorMessage("Save not response not found"));
					}

					processCreateResult(saveResponse, saveResultHandler);
				}
				else
				{
					// On an overall failure the result goes to processErrorResult, and
					// saveResultHandler is not called from this method.
					processErrorResult(result);
				}
			});
		}

		/// <summary>
		/// Reads one entity by querying a data source instead of sending a command. select
		/// optionally limits the returned attributes.
		/// </summary>
		public void GetEntityWithAttributes(string entityDefName, long entityId, SelectBuilder select,
		                                    DataResultHandler<Entity> dataResultHandler)
		{
			// entityDefName must yield at least two named parts; the first is taken as the app
			// name and the second as the entity name. Any further parts are ignored.
			var namedParts = ObjectNameHelper.GetNamedParts(entityDefName);
			if (namedParts.Length < 2)
				throw new ArgumentException("EntityDefName needs to be the fullName");

			var appName = namedParts[0];
			var entityName = namedParts[1];

			var builder = new DataSourceBuilder();
			if (select != null)
				builder.Select(select);
			// If the parts were Sales and Order, the source would be Sales.Order* filtered on
			// Order*.Id equal to entityId, across all child partitions.
			var dataSource = builder
			                 .From($"{appName}.{entityName}*")
			                 .Where($"{entityName}*.Id", OperatorType.Equals, entityId.ToString())
			                 .ChildPartitionMode(DataSourceChildPartitionMode.All)
			                 .DataSource;
			dataSource.Access = DataSourceAccessType.Read;
			var criteria = new DataSourceCriteria(dataSource);

			var controller = new DataSourceController(Settings, State, ContextParameters);
			controller.Get(dataSource, criteria, getResult =>
			{
				var result = new DataResult<Entity>(getResult);
				if (getResult.CompletedWithoutErrors)
				{
					// Only the first entity is returned. When nothing matches, Result stays unset
					// while the result can still report no errors.
					if (getResult.EntitySet != null && getResult.EntitySet.Any())
					{
						result.Result = getResult.EntitySet.Entities.First();
					}
				}

				processDataResult(result, dataResultHandler);
			});
		}

        /// <summary>
        /// The same query as GetEntityWithAttributes, with a null select, so the builder's default
        /// selection applies. The same two-part name rule and exception apply.
        /// </summary>
        public void GetEntity(string entityDefName, long entityId, DataResultHandler<Entity> dataResultHandler)
        {
            GetEntityWithAttributes(entityDefName, entityId, null, dataResultHandler);
            
        }

        /// <summary>
        /// On success, the Entity element is parsed with a session-bound EntityLoader into the
        /// partition's default entity for the definition.
        /// </summary>
        public void GetDefaultEntity(long partitionId, string entityDefName, DataResultHandler<Entity> dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetDefaultEntity);
			command.AddParameter("PartitionId", partitionId);
			command.AddParameter("EntityDefName", entityDefName);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<Entity>(executeResult);
				if (result.CompletedWithoutErrors)
				{
					var entityXml = executeResult.ResultXml.Element("Entity");
					var loader = new EntityLoader(Settings.Session);
					var entity = loader.CreateFromXml(entityXml);
					result.Result = entity;
				}

				processDataResult(result, dataResultHandler);
			});
		}

		/// <summary>
		/// Returns a tuple whose Item1 holds the history entries and whose Item2 holds the
		/// linked-entity history links.
		/// </summary>
		public void GetEntityHistory(long entityId, bool onlyLastChanges, bool includeLinkedEntities,
		                             DataResultHandler<Tuple<IEnumerable<EntityHistoryEntry>,
			                             IEnumerable<EntityHistoryLink>>> dataResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.GetHistory);
			command.AddParameter("EntityId", entityId);
			command.AddParameter("OnlyLastChanges", onlyLastChanges);
			command.AddParameter("IncludeLinkedEntities", includeLinkedEntities);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>>(
					executeResult);
				if (result.CompletedWithoutErrors)
				{
					// Each collection is built from a PropertyCollection wrapped around its own
					// element, EntityHistory and EntityHistoryLinks.
					var historyEntries =
						new EntityHistoryEntryCollection(new PropertyCollection(
								executeResult.ResultXml.Element("EntityHistory")));
					var historyLinks =
						new EntityHistoryLinkCollection(
							new PropertyCollection(executeResult.ResultXml.Element("EntityHistoryLinks")));

					result.Result =
						new Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>(historyEntries,
						                                                                           historyLinks);
				}

				processDataResult(result, dataResultHandler);
			});
		}

		/// <summary>
		/// Sends the source and target descriptions of a save-to-list request, including
		/// SourceFileName. It sends none of the storage parameters used by SaveToList.
		/// </summary>
		public void SaveToListConflictCheck(EntitySaveToListRequest request,
		                                    DataResultHandler<SaveToListConflictResult> executeResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.SaveToListConflictCheck);
			command.AddParameter("SourceDomainShare", request.SourceDomainShare);
			command.AddParameter("SourceDomainKey", request.SourceDomainKey);
			command.AddParameter("SourceEntityId", request.SourceEntityId);
			command.AddParameter("SourceFileId", request.SourceFileId);
			command.AddParameter("SourceFileName", request.SourceFileName);
			command.AddParameter("SourceFileItems", request.SourceFileItems);
			command.AddParameter("TargetAppName", request.TargetAppName);
			command.AddParameter("TargetDomainKey", request.TargetDomainKey);
			command.AddParameter("TargetEntityDefName", request.TargetEntityDefName);
			command.AddParameter("TargetPartitionId", request.TargetPartitionId);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult =>
			{
				var result = new DataResult<SaveToListConflictResult>(executeResult);
				// Unlike the other parsers here, this runs without checking
				// CompletedWithoutErrors. A conflict result is attached whenever the element is
				// present, even alongside errors.
				var saveToListConflictResultXml = executeResult.ResultXml.Element("SaveToListConflictResult");
				if (saveToListConflictResultXml != null)
				{
					// The loader is created with null, unlike the file and entity loaders, which
					// receive Settings.Session.
					var saveToListLoader = new SaveToListConflictResultLoader(null);
					result.Result = saveToListLoader.CreateFromXml(saveToListConflictResultXml);
				}

				processDataResult(result, executeResultHandler);
			});
		}

		/// <summary>
		/// Adds the three storage parameters and drops SourceFileName compared with the conflict
		/// check. The outcome is passed to processExecuteResult.
		/// </summary>
		public void SaveToListWithVersioning(EntitySaveToListRequest request, ExecuteResultHandler executeResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.SaveToListWithVersioning);
			command.AddParameter("SourceDomainShare", request.SourceDomainShare);
			command.AddParameter("SourceDomainKey", request.SourceDomainKey);
			command.AddParameter("SourceEntityId", request.SourceEntityId);
			command.AddParameter("SourceFileId", request.SourceFileId);
			command.AddParameter("SourceStorageId", request.SourceStorageId);
			command.AddParameter("SourceStorageFileId", request.SourceStorageFileId);
			command.AddParameter("SourceStorageFileComment", request.SourceStorageFileComment);
			command.AddParameter("SourceFileItems", request.SourceFileItems);
			command.AddParameter("TargetAppName", request.TargetAppName);
			command.AddParameter("TargetDomainKey", request.TargetDomainKey);
			command.AddParameter("TargetEntityDefName", request.TargetEntityDefName);
			command.AddParameter("TargetPartitionId", request.TargetPartitionId);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { processExecuteResult(executeResult, executeResultHandler); });
		}

		/// <summary>
		/// Sends exactly the same parameter set as SaveToListWithVersioning; the two differ only in
		/// the command they issue.
		/// </summary>
		public void SaveToList(EntitySaveToListRequest request, ExecuteResultHandler executeResultHandler)
		{
			var command = new Command(PlatformFeature.Entity, EntityCommand.SaveToList);
			command.AddParameter("SourceDomainShare", request.SourceDomainShare);
			command.AddParameter("SourceDomainKey", request.SourceDomainKey);
			command.AddParameter("SourceEntityId", request.SourceEntityId);
			command.AddParameter("SourceFileId", request.SourceFileId);
			command.AddParameter("SourceStorageId", request.SourceStorageId);
			command.AddParameter("SourceStorageFileId", request.SourceStorageFileId);
			command.AddParameter("SourceStorageFileComment", request.SourceStorageFileComment);
			command.AddParameter("SourceFileItems", request.SourceFileItems);
			command.AddParameter("TargetAppName", request.TargetAppName);
			command.AddParameter("TargetDomainKey", request.TargetDomainKey);
			command.AddParameter("TargetEntityDefName", request.TargetEntityDefName);
			command.AddParameter("TargetPartitionId", request.TargetPartitionId);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, executeResult => { processExecuteResult(executeResult, executeResultHandler); });
		}

		public void MergeConflicts(string batchDomainKey, string batchId, long partitionId, long entityId,
		                           string attributeName, string entityDefName, string mergeFileList,
		                           string saveSettings, DataResultHandler<EntitySet> dataResultHandler)
		{
			// This command is named by a string rather than by a feature and command pair.
			// saveSettings and mergeFileList are sent as given, as strings.
			var command = new Command("FileBatch.MergeConflicts");
			command.AddParameter("BatchDomainKey", batchDomainKey);
			command.AddParameter("BatchId", batchId);
			command.AddParameter("PartitionId", partitionId);
			command.AddParameter("EntityId", entityId);
			command.AddParameter("AttributeName", attributeName);
			command.AddParameter("EntityDefName", entityDefName);
			command.AddParameter("FileList", mergeFileList);
			command.AddParameter("SaveSettings", saveSettings);

			var controller = new CommandController(Settings, State, ContextParameters);
			controller.ExecuteCommand(command, result =>
			{
				var dataResult = new DataResult<EntitySet>(result);
				if (dataResult.CompletedWithoutErrors)
				{
					// Only direct Entity children of ResultXml are read. Each becomes an Entity
					// whose key has only Id set, with no partition or definition.
					var entities = result.ResultXml.Elements("Entity").Select(entityXml => new Entity(
						                                  new EntityKey
						                                  {
							                                  Id = long.Parse(entityXml.Element("Id").Value)
						                                  }));
					var entitySet = new EntitySet();
					entitySet.Entities.AddRange(entities);

					dataResult.Result = entitySet;
				}

				processDataResult(dataResult, dataResultHandler);
			});
		}
	}
}
