/*
 * Sends workflow configuration commands through a CommandController and turns the results into
 * typed callbacks. Each method builds a Command for the WorkflowConfiguration feature with its own
 * named parameters. It then creates a CommandController from this controller's Settings and State
 * and passes a lambda that receives the execute result. Reads parse a named result element with
 * the matching loader and hand a DataResult to processDataResult; writes pass the raw result to
 * processExecuteResult. Results reach the caller only through the supplied handler, never as a
 * return value.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.Workflow
{
    public class WorkflowConfigurationController : ControllerBase
    {
        public WorkflowConfigurationController(ControllerSettings settings, ControllerState state)
            : base(settings, state)
        {
        }

        /// <summary>
        /// The includeExistingPartitionDataCheck flag is passed to the command as is; this method
        /// gives it no meaning of its own.
        /// </summary>
        public void GetWorkflowConfiguration(long partitionId, string appName,
            bool includeExistingPartitionDataCheck, DataResultHandler<WorkflowConfiguration> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.WorkflowConfiguration, WorkflowConfigCommand.GetWorkflowConfig);

            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("AppName", appName);
            command.AddParameter("IncludeExistingPartitionDataCheck", includeExistingPartitionDataCheck);
            
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                // Wrapping the execute result first means the handler is called even when the
                // command failed; parsing happens only when CompletedWithoutErrors is true.
                DataResult<WorkflowConfiguration> dataResult = new DataResult<WorkflowConfiguration>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    XElement workflowConfigurationXml = executeResult.ResultXml.Element("WorkflowConfiguration");
                    // With no WorkflowConfiguration element, Result is left unset rather than
                    // filled with an empty configuration.
                    if (workflowConfigurationXml != null)
                    {
                        WorkflowConfigurationLoader workflowConfigurationLoader =
                            new WorkflowConfigurationLoader();
                        dataResult.Result = workflowConfigurationLoader.CreateFromXml(workflowConfigurationXml);
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }


        public void SaveWorkflowConfiguration(string configData,
            ExecuteResultHandler executeResultHandler)
        {
            Command command = new Command(PlatformFeature.WorkflowConfiguration, WorkflowConfigCommand.SaveWorkflowConfig);

            // configData goes through unchanged as the only parameter; no partition id or app name
            // is sent with it.
            command.AddParameter("WorkflowConfigurationData", configData); 
            
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                this.processExecuteResult(executeResult, executeResultHandler);
            });
        }
        
        /// <summary>
        /// Sends only the partition id and app name; the outcome reaches executeResultHandler
        /// without being parsed.
        /// </summary>
        public void RemoveEntityConfiguration(long partitionId, string appName,
            ExecuteResultHandler executeResultHandler)
        {
            Command command = new Command(PlatformFeature.WorkflowConfiguration, WorkflowConfigCommand.RemoveWorkflowConfig);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("AppName", appName);
            
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                this.processExecuteResult(executeResult, executeResultHandler);
            });
        }

        public void GetWorkflowDefinitions(string appName,DataResultHandler<IEnumerable<WorkflowDef>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.WorkflowConfiguration, WorkflowConfigCommand.GetExistingWorkflowsForApp); 
            command.AddParameter("AppName", appName);
            
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                DataResult<IEnumerable<WorkflowDef>> dataResult = new DataResult<IEnumerable<WorkflowDef>>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    XElement workflowsXml = executeResult.ResultXml.Element("WorkflowDefs");
                    // Unlike the configuration read, a missing WorkflowDefs element gives an empty
                    // list, so on success the handler sees an empty list rather than no result.
                    if (workflowsXml != null)
                    {
                        WorkflowDefLoader workflowDefLoader = new WorkflowDefLoader();
                        dataResult.Result = workflowDefLoader.CreateListFromXml(workflowsXml);
                    }
                    else
                    {
                        dataResult.Result = new List<WorkflowDef>();
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
