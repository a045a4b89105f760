using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.task.notification.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
	/// <summary>
	/// Reads and writes a legacy task operation as XML. Reading fills an existing object in place,
	/// and writing adds attributes and child elements to an existing element.
	/// </summary>
	public class LegacyTaskOperationLoader
	{
		/// <summary>
		/// The static field is replaced by every new loader instance, so all instances share
		/// whichever script loader was created last.
		/// </summary>
		private static ScriptSettingsLoader _scriptSettingsLoader;

		public LegacyTaskOperationLoader()
		{
			_scriptSettingsLoader = new ScriptSettingsLoader();
			
		}

		public void CreateFromXml(XElement taskOperationXml, LegacyTaskOperation taskOperation)
		{
			// Scalar settings are read first. A missing value leaves the getter's default, and the
			// enum fields fall back to their Default member.
			taskOperation.NotifyParticipants = taskOperationXml.GetBool(LegacyTaskOperation.Names.NotifyParticipants);
			taskOperation.Actor = taskOperationXml.GetString(LegacyTaskOperation.Names.Actor);
			taskOperation.Name = taskOperationXml.GetString(LegacyTaskOperation.Names.Name);
			taskOperation.Subject = taskOperationXml.GetString(LegacyTaskOperation.Names.Subject);
			taskOperation.WorkflowForm = taskOperationXml.GetString(LegacyTaskOperation.Names.WorkflowForm);
			taskOperation.WorkflowFormData = taskOperationXml.GetString(LegacyTaskOperation.Names.WorkflowFormData);
			taskOperation.EntityTransformName = taskOperationXml.GetString(LegacyTaskOperation.Names.EntityTransformName);
			taskOperation.OnCloseWorkflowForm = taskOperationXml.GetString(LegacyTaskOperation.Names.OnCloseWorkflowForm);
			// Unlike the three settings below, this one and ParticipantMode are parsed from raw
			// strings through EnumHelper. Both forms fall back to Default.
			taskOperation.AddNavigateLinkToNotification = EnumHelper<BooleanType>.Parse(taskOperationXml.GetString(LegacyTaskOperation.Names.AddNavigateLinkToNotification), BooleanType.Default);
			taskOperation.ParticipantMode = EnumHelper<WorkflowParticipantMode>.Parse(taskOperationXml.GetString(LegacyTaskOperation.Names.ParticipantMode), WorkflowParticipantMode.Default);
			taskOperation.UpdateIfExists = taskOperationXml.GetEnum<BooleanType>(LegacyTaskOperation.Names.UpdateIfExists, BooleanType.Default);
			taskOperation.UniqueParticipants = taskOperationXml.GetEnum<BooleanType>(LegacyTaskOperation.Names.UniqueParticipants, BooleanType.Default);
			taskOperation.ReassignDisabled = taskOperationXml.GetEnum<BooleanType>(LegacyTaskOperation.Names.ReassignDisabled, BooleanType.Default);
			// A Step is always created, even when no step name is present. Its Name is then
			// whatever GetString returns for a missing value.
			taskOperation.Step = new WorkflowStepDef { Name = taskOperationXml.GetString(LegacyTaskOperation.Names.StepName)};

			// Child lists are assigned only when their container element exists. Otherwise the
			// operation keeps its previous list, which may be null.
			var notificationsXml = taskOperationXml.Element(LegacyTaskOperation.Names.Notifications);
			if (notificationsXml != null)
			{
				var notificationLoader = new TaskNotificationLoader();
				taskOperation.Notifications = notificationLoader.CreateListFromXml(notificationsXml, "Notification").ToList();
			}

			var autoActionsXml = taskOperationXml.Element(LegacyTaskOperation.Names.AutoActions);
			if (autoActionsXml != null)
			{
				var autoActionLoader = new WorkflowAutoActionLoader();
				taskOperation.AutoActions = autoActionLoader.CreateListFromXml(autoActionsXml).ToList();
			}
			
			var _commandsXml = taskOperationXml.Element(LegacyTaskOperation.Names.Commands);
			if (_commandsXml != null)
			{
		        taskOperation.Commands = new LegacyHubCommandLoader().CreateListFromXml(_commandsXml).ToList();
			}
			
			// The final argument is false. Its meaning belongs to ScriptSettingsLoader.
			taskOperation.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(taskOperationXml, LegacyTaskOperation.Names.PlatformScript, false);
		}

		public void CreateXml(LegacyTaskOperation taskOperation, XElement taskOperationXml)
		{
			// NotifyParticipants is written with false as the default argument. Enum settings
			// below pass their Default member in the same position.
			taskOperationXml.SetValue(LegacyTaskOperation.Names.NotifyParticipants, taskOperation.NotifyParticipants, false);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.Name, taskOperation.Name);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.Actor, taskOperation.Actor);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.Subject, taskOperation.Subject);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.WorkflowForm, taskOperation.WorkflowForm);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.WorkflowFormData, taskOperation.WorkflowFormData);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.EntityTransformName, taskOperation.EntityTransformName);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.OnCloseWorkflowForm, taskOperation.OnCloseWorkflowForm);
			// This is written as plain text through ToString, to match the string parse used when
			// reading.
			taskOperationXml.SetValue(LegacyTaskOperation.Names.AddNavigateLinkToNotification, taskOperation.AddNavigateLinkToNotification.ToString());
			taskOperationXml.SetValue(LegacyTaskOperation.Names.UniqueParticipants, taskOperation.UniqueParticipants, BooleanType.Default);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.UpdateIfExists, taskOperation.UpdateIfExists, BooleanType.Default);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.ReassignDisabled, taskOperation.ReassignDisabled, BooleanType.Default);
			taskOperationXml.SetValue(LegacyTaskOperation.Names.ParticipantMode, taskOperation.ParticipantMode, WorkflowParticipantMode.Default);
			
			_scriptSettingsLoader.CreateInParentXml(taskOperationXml, LegacyTaskOperation.Names.PlatformScript, taskOperation.PlatformScript);
			
			// Step is written only when present, so a null Step round-trips as an absent step
			// name.
			if (taskOperation.Step != null)
			{
				taskOperationXml.SetValue(LegacyTaskOperation.Names.StepName, taskOperation.Step.Name);
			}
			
			// Empty notification and auto-action lists are not written, so on reload they stay at
			// their prior value rather than becoming empty lists.
			if (taskOperation.Notifications != null && taskOperation.Notifications.Any())
			{
				var notificationLoader = new TaskNotificationLoader();
				taskOperationXml.Add(notificationLoader.CreateListXml(taskOperation.Notifications));
			}

			if (taskOperation.AutoActions != null && taskOperation.AutoActions.Any())
			{
				var autoActionLoader = new WorkflowAutoActionLoader();
				taskOperationXml.Add(autoActionLoader.CreateListXml(taskOperation.AutoActions));
			}
			
			// Commands are written whenever the list is non-null, even when it is empty, unlike
			// notifications and auto-actions.
			if (taskOperation.Commands != null)
			{
		        taskOperationXml.Add(new LegacyHubCommandLoader().CreateListXml(taskOperation.Commands));
			}
		}
	}
}
