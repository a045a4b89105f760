/*
 * Declares, as get/set properties, what creating a workflow task needs: subject and step, how
 * participants are chosen and notified, form names, a script, commands, notifications and auto
 * actions.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.script;
using alnevan.galnelio.task.notification;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// The settings shared by everything that creates a workflow task: the create task activity
    /// and the legacy task operation.
    /// </summary>
    public interface ICreateTaskSettings
    {
        string Subject { get; set; }
        WorkflowStepDef Step { get; set; }
        WorkflowParticipantMode ParticipantMode { get; set; }
        /// <summary>
        /// Unlike NotifyParticipants, which is a plain bool, these four yes/no options are typed
        /// BooleanType.
        /// </summary>
        BooleanType UniqueParticipants { get; set; }
        BooleanType UpdateIfExists { get; set; }
        BooleanType ReassignDisabled { get; set; }
        BooleanType AddNavigateLinkToNotification { get; set; }
        bool NotifyParticipants { get; set; }
        /// <summary>
        /// The three form settings are plain strings, and the interface neither parses nor checks
        /// them.
        /// </summary>
        string WorkflowForm { get; set; }
        string WorkflowFormData { get; set; }
        string OnCloseWorkflowForm { get; set; }
        string EntityTransformName { get; set; }
        ScriptSettings PlatformScript { get; set; }
        List<LegacyHubCommand> Commands { get; set; }
        List<TaskNotification> Notifications { get; set; }
        List<WorkflowAutoAction> AutoActions { get; set; }
    }
}
