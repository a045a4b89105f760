/*
 * Sends a reassign request for a task entity to a contact as a command with four named parameters.
 * It runs the command through a new CommandController sharing this controller's settings and
 * state. The callback given to ExecuteCommand turns the reply into a TaskDelegateEntry result and
 * passes it to the caller's handler through processDataResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.task
{
    public class TaskController : ControllerBase
    {
        #region Task Controller
        public TaskController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }
        #endregion Task Controller

        #region Reassign Task

        /// <summary>
        /// Returns nothing; the outcome reaches the caller only through resultHandler.
        /// </summary>
        public void ReassignTask(long taskEntityId, long contactEntityId, bool notifyOriginator, string message, DataResultHandler<TaskDelegateEntry> resultHandler)
        {
            var command = new Command(PlatformFeature.Task, TaskCommand.ReassignTask);
            // Parameter names are plain strings, so renaming one means changing the code that
            // reads the command as well.
            command.AddParameter("TaskEntityId", taskEntityId);
            command.AddParameter("ContactEntityId", contactEntityId);
            command.AddParameter("NotifyOriginator", notifyOriginator);
            command.AddParameter("Message", message);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
                {
                    var result = new DataResult<TaskDelegateEntry>(executeResult);

                    // Result is set to a new entry before the XML check, so the handler never gets
                    // a null Result, only an entry whose Definition was not set.
                    result.Result = new TaskDelegateEntry();

                    // Definition holds the whole TaskDelegateEntry element as XML text, tag
                    // included. If the reply has no XML or no such element, the entry is left
                    // empty.
                    var entryXml = executeResult.ResultXml?.Element("TaskDelegateEntry");
                    if (entryXml != null)
                    {
                        result.Result.Definition = entryXml.ToString();
                    }

                    processDataResult(result, resultHandler);
                });
        }
        #endregion Reassign Task
    }
}
