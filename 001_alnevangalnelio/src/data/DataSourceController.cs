/*
 * Turns data source operations into requests and reports each outcome to the caller through a
 * callback. Get and Save wrap a GetRequest or SaveRequest in an ApiServiceRequest and run it
 * through a domain service made by DomainServiceFactory. From the response, each picks out its own
 * result by the request's Id, or wraps the whole response when it has errors. LoadDefaultEntitySet
 * and ExecuteDataSourceReport build a platform Command whose XML parameters are XML-encoded, then
 * run it through a CommandController. Every path hands its result to a process method inherited
 * from ControllerBase, and the controller's ContextParameters go with each request. GetAsync
 * adapts the callback-based Get to a Task.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.context;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.save;
using SaveResult = alnevan.galnelio.service.save.SaveResult;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.data
{
    public class DataSourceController : ControllerBase
    {
        public DataSourceController( ControllerSettings settings, ControllerState controllerState )
            : base( settings, controllerState )
        {
        }

        /// <summary>
        /// The context parameters given here are passed to the base class and later attached to
        /// every request this controller sends.
        /// </summary>
        public DataSourceController( ControllerSettings settings, ControllerState controllerState,
            ContextParameterCollection contextParameters ) : base( settings, controllerState, contextParameters )
        {
        }

        /// <summary>
        /// Gets the specified data source using the criteria provided.  
        /// </summary>
        public void Get( DataSource dataSource, DataSourceCriteria criteria, GetResultHandler resultHandler )
        {
            // The request's Id is what the callback below uses to find this request's result in
            // the response.
            GetRequest getRequest = new GetRequest
            {
                Criteria = criteria,
                DataSource = dataSource,
                ContextParameters = ContextParameters
            };
            ApiServiceRequest request = new ApiServiceRequest( Settings.ServiceSettings );
            request.AddGet( getRequest );

            DomainServiceFactory.Create( Settings.ServiceSettings ).ExecuteRequest( request, executeResult =>
            {
                // When the response has errors, the whole execute result is wrapped as a
                // GetResult. Otherwise the result matching getRequest.Id is looked up. Either way,
                // processGetResult delivers it to resultHandler.
                GetResult result = executeResult.HasErrors
                    ? new GetResult( executeResult )
                    : executeResult.FindGetById( getRequest.Id );
                processGetResult( result, resultHandler );
            } );
        }

        public Task<GetResult> GetAsync( DataSource dataSource, DataSourceCriteria criteria )
        {
            // The task completes only when Get's callback runs. Exceptions thrown by Get before
            // the request is sent surface directly from this call, not through the task.
            TaskCompletionSource<GetResult> tcs = new TaskCompletionSource<GetResult>();

            Get( dataSource, criteria, result => { tcs.SetResult( result ); } );

            return tcs.Task;
        }

        /// <summary>
        /// Saves the specified entity set using the provided criteria and data source.
        /// </summary>
        public void Save( DataSource dataSource,
            DataSourceCriteria criteria,
            EntitySet entitySet,
            SaveResultHandler resultHandler )
        {
            // At least one entity to save or one removal is required. The check runs before any
            // request is built or any entity is changed.
            if ( entitySet.Entities.Count == 0 && entitySet.Removed.Count == 0 )
            {
                throw new InvalidOperationException( "No entities to save" );
            }

            // The request names the data source by its Name instead of carrying the DataSource
            // object.
            SaveRequest saveRequest = new SaveRequest
            {
                DataSource = dataSource.Name,

                DataSourceCriteria = criteria,

                ContextParameters = ContextParameters,

                WorkflowDefName = dataSource.WorkflowDefName
            };

            foreach ( Parameter p in dataSource.Parameters )
            {
                // Each parameter is copied into a new Parameter holding only Name and Value, so
                // later changes to the request's parameters do not reach the data source.
                saveRequest.Parameters.Add( new Parameter() { Name = p.Name, Value = p.Value } );
            }

            // Workflow parameters
            if (dataSource.Parameters.HasParameter("WorkflowAction") || dataSource.Parameters.HasParameter("WorkflowName"))
            {
                string action = dataSource.Parameters.GetParameterValue("WorkflowAction");
                string workflow = dataSource.Parameters.GetParameterValue("WorkflowName");
                if (string.IsNullOrEmpty(workflow))
                {
                    if (dataSource.WorkflowDefName.IsCompositeName())
                        workflow = dataSource.WorkflowDefName;
                    else
                        workflow = ObjectNameHelper.CreateCompositeObjectName((dataSource.Name.IsCompositeName() ? dataSource.Name.GetAppNameFromRefValue() : ""), dataSource.WorkflowDefName);
                }
                // The workflow context carries the action and the partition id from the criteria.
                // The third argument is passed as null.
                saveRequest.WorkflowContext = new WorkflowContext(workflow, action, null, criteria.PartitionId);

                if (dataSource.Parameters.HasParameter("WorkflowRecall"))
                {
                    // Only the value "true", ignoring case, turns recall on. Any other value sets
                    // it to false.
                    var isRecall = dataSource.Parameters.GetParameterValue("WorkflowRecall").ToLower() == "true" ;
                    saveRequest.WorkflowContext.Action.IsRecall = isRecall ;
                }
            }

            // The value is a comma-separated list of ids. For each id, every entity gets an
            // integer AttachEntityId attribute, so "3,7" adds two attributes to each entity, one
            // holding 3 and one holding 7. A segment that long.Parse cannot read, such as the
            // empty one in "3,,7", throws before anything is sent. The attributes are added to the
            // caller's own entities.
            if ( dataSource.Parameters.HasParameter( "AttachEntitiesId" ) )
            {
                string parameterValue = dataSource.Parameters.GetParameterValue( "AttachEntitiesId" );
                if ( !string.IsNullOrEmpty( parameterValue ) )
                {
                    foreach ( string strId in parameterValue.Split( new char[] { ',' } ) )
                    {
                        long id = long.Parse( strId );

                        // Add the parameter to each entity
                        foreach ( Entity e in entitySet )
                        {
                            EntityAttribute attr = new EntityAttribute()
                            {
                                Name = "AttachEntityId",
                                Value = id,
                                DataType = EntityAttributeDataType.Integer
                            };
                            e.AddAttribute( attr );
                        }
                    }
                }
            }

            else if ( dataSource.Parameters.HasParameter( "WorkflowAttachEntitiesId" ) )
            {
                string parameterValue = dataSource.Parameters.GetParameterValue( "WorkflowAttachEntitiesId" );
                if ( !string.IsNullOrEmpty( parameterValue ) )
                {
                    foreach ( string strId in parameterValue.Split( new char[] { ',' } ) )
                    {
                        long id = long.Parse( strId );

                        // Add the parameter to each entity
                        foreach ( Entity e in entitySet )
                        {
                            EntityAttribute attr = new EntityAttribute()
                            {
                                Name = "WorkflowAttachEntityId",
                                Value = id,
                                DataType = EntityAttributeDataType.Integer
                            };
                            e.AddAttribute( attr );
                        }
                    }
                }
            }

            // Unlike the id lists, this is a single partition id, so each entity gets exactly one
            // attribute. An empty value skips the step, and a value that long.Parse cannot read
            // throws.
            if ( dataSource.Parameters.HasParameter( "AttachEntityPartitionId" ) &&
                 !string.IsNullOrEmpty( dataSource.Parameters.GetParameterValue( "AttachEntityPartitionId" ) ) )
            {
                long partitionId = long.Parse( dataSource.Parameters.GetParameterValue( "AttachEntityPartitionId" ) );
                foreach ( Entity e in entitySet )
                {
                    EntityAttribute attr = new EntityAttribute()
                    {
                        Name = "AttachEntityPartitionId",
                        Value = partitionId,
                        DataType = EntityAttributeDataType.Integer
                    };
                    e.AddAttribute( attr );
                }
            }

            // Independent of the attach branches above, so these attributes can be added alongside
            // them. Parsing works the same way as for AttachEntitiesId.
            if ( dataSource.Parameters.HasParameter( "AdditionalEntityId" ) )
            {
                string parameterValue = dataSource.Parameters.GetParameterValue( "AdditionalEntityId" );
                if ( !string.IsNullOrEmpty( parameterValue ) )
                {
                    foreach ( string strId in parameterValue.Split( new char[] { ',' } ) )
                    {
                        long id = long.Parse( strId );

                        // Add the parameter to each entity
                        foreach ( Entity e in entitySet )
                        {
                            EntityAttribute attr = new EntityAttribute()
                            {
                                Name = "AdditionalEntityId",
                                Value = id,
                                DataType = EntityAttributeDataType.Integer
                            };
                            e.AddAttribute( attr );
                        }
                    }
                }
            }

            // Attached after all the attributes have been added, so the request carries the
            // updated entities.
            saveRequest.EntitySet = entitySet;

            ApiServiceRequest request = new ApiServiceRequest( Settings.ServiceSettings );
            // Sent with AddCreate, and its result is found in the callback with FindSaveById.
            request.AddCreate( saveRequest );

            DomainServiceFactory.Create( Settings.ServiceSettings ).ExecuteRequest( request, executeResult =>
            {
                // Errors wrap the whole response; otherwise the result is found by this request's
                // Id. processCreateResult then delivers it.
                SaveResult result = executeResult.HasErrors
                    ? new SaveResult( executeResult )
                    : executeResult.FindSaveById( saveRequest.Id );
                processCreateResult( result, resultHandler );
            } );
        }

        /// <summary>
        /// Loads the defaults EntitySet based on the data provided.
        /// </summary>
        /// <param name="request">The DataSourceDefaultsRequest instance with all data required to perform processing.
        /// </param>
        /// <param name="dataResultHandler">The resulting handler to call once results are being received.</param>
        public void LoadDefaultEntitySet( DataSourceLoadDefaultsRequest request,
            DataResultHandler<LoadDefaultsResult> dataResultHandler )
        {
            Command command = new Command( PlatformFeature.DataSource, DataSourceCommand.LoadDefaults );
            // The partition is taken from the Id of request.PartitionKey.
            command.AddParameter( "PartitionId", request.PartitionKey.Id );
            command.AddParameter( "DataSourceName", request.DataSourceName );
            command.AddParameter( "WorkflowName", request.WorkflowName );
            command.AddParameter( "LoadMessageDefaultsId", request.LoadMessageDefaultsId );
            command.AddParameter( "SuppressScriptExecution", request.SuppressScriptExecution );

            String parameter;

            // The source entity set is serialized to XML and XML-encoded. It is left out when
            // absent or when the loader returns no XML.
            if ( request.SourceEntitySet != null )
            {
                XElement sourceEntitySetXml =
                    new EntitySetLoader( null ).CreateXml( request.SourceEntitySet );
                if ( sourceEntitySetXml != null )
                {
                    string value = StringHelper.XmlEncode( sourceEntitySetXml.ToString() );
                    command.AddParameter( "SourceEntitySet", value );
                }
            }

            if ( request.EntityDefaultContext != null )
            {
                // The default context is serialized with the session's loader. Unlike the source
                // entity set, its XML result is used without a null check.
                XElement entityDefaultContextXml =
                    new EntityDefaultContextLoader( Settings.Session ).CreateXml( request.EntityDefaultContext );
                command.AddParameter( "EntityDefaultContext",
                    StringHelper.XmlEncode( entityDefaultContextXml.ToString() ) );
            }

            ParameterCollectionLoader parameterCollectionLoader = new ParameterCollectionLoader();
            // The request's parameters are always sent once as a single encoded XML parameter
            // named "Parameters". When there are any, they are also merged in below as individual
            // command parameters.
            parameter = StringHelper.XmlEncode(
                parameterCollectionLoader.CreateXml( request.Parameters, "Parameters" ).ToString() );

            command.AddParameter( "Parameters", parameter );

            if ( request.Parameters != null && request.Parameters.Any() )
            {
                command.Parameters.Merge( request.Parameters, false );
            }

            CommandController commandController = new CommandController( Settings, State, ContextParameters );
            commandController.ExecuteCommand( command, executeResult =>
            {
                DataResult<LoadDefaultsResult> dataResult = new DataResult<LoadDefaultsResult>( executeResult );

                if ( dataResult.CompletedWithoutErrors )
                {
                    // Only on success is the LoadDefaultsResult element read and parsed into the
                    // result.
                    var resultXml = executeResult.ResultXml.Element("LoadDefaultsResult");
                    LoadDefaultsResultLoader loader = new LoadDefaultsResultLoader(Settings.Session);
                    dataResult.Result = loader.CreateFromXml(resultXml);

                    if ( request.EntityDefaultContext != null && dataResult.Result.EntityDefaultContext != null )
                    {
                        // A default context returned by the call is merged back into the caller's
                        // own context object, so the caller's request is updated in place.
                        request.EntityDefaultContext.Merge( dataResult.Result.EntityDefaultContext );
                    }
                }

                // Runs on both success and failure, so the handler always receives a result that
                // shows whether errors occurred.
                this.processDataResult( dataResult, dataResultHandler );
            } );
        }

        public void ExecuteDataSourceReport( ReportableDataSource reportable, DataResultHandler<string> dataResultHandler )
        {
            Command command = new Command( PlatformFeature.DataSource, DataSourceCommand.DataSourceReport );
            
            // The reportable data source is serialized to XML, then XML-encoded and sent as the
            // ReportData parameter.
            String reportableBody = new ReportableDataSourceLoader().CreateXml( reportable ).ToString();
            
            command.AddParameter( "ReportData", StringHelper.XmlEncode( reportableBody ) );

            CommandController commandController = new CommandController( Settings, State, ContextParameters );
            commandController.ExecuteCommand( command, executeResult =>
            {
                DataResult<string> dataResult = new DataResult<string>( executeResult );

                if ( dataResult.CompletedWithoutErrors )
                {
                    // On success, the report is the text value of the result XML. On failure,
                    // Result is left unset and the errors reach the handler through
                    // processDataResult.
                    dataResult.Result = executeResult.ResultXml.Value;
                }

                this.processDataResult( dataResult, dataResultHandler );
            } );
        }
    }
}
