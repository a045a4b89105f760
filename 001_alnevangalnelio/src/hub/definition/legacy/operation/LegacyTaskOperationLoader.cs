/*
 * Maps a LegacyTaskOperation to and from XML, reading and writing the same set of values under the
 * LegacyTaskOperationXml names. CreateFromXml fills an existing operation from an element's values
 * and child lists, and CreateXml writes those values onto an element the caller supplies.
 * Notifications, auto actions, commands and the platform script are handed to their own loaders;
 * all of these except the script loader are created anew on each call.
 */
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
	public class LegacyTaskOperationLoader
	{
		/// <summary>
		/// Static, so every instance shares it, and each constructor replaces it with a new
		/// ScriptSettingsLoader.
		/// </summary>
		private static ScriptSettingsLoader _scriptSettingsLoader;

		public LegacyTaskOperationLoader()
		{
			_scriptSettingsLoader = new ScriptSettingsLoader();
			
		}

		/// <summary>
		/// Writes into the given operation rather than creating a new one.
		/// </summary>
		public void CreateFromXml(XElement taskOperationXml, LegacyTaskOperation taskOperation)
		{
			taskOperation.NotifyParticipants = taskOperationXml.GetBool(LegacyTaskOperationXml.NotifyParticipants);
			taskOperation.Actor = taskOperationXml.GetString(LegacyTaskOperationXml.Actor);
			taskOperation.Name = taskOperationXml.GetString(LegacyTaskOperationXml.Name);
			taskOperation.Subject = taskOperationXml.GetString(LegacyTaskOperationXml.Subject);
			taskOperation.WorkflowForm = taskOperationXml.GetString(LegacyTaskOperationXml.WorkflowForm);
			taskOperation.WorkflowFormData = taskOperationXml.GetString(LegacyTaskOperationXml.WorkflowFormData);
			taskOperation.EntityTransformName = taskOperationXml.GetString(LegacyTaskOperationXml.EntityTransformName);
			taskOperation.OnCloseWorkflowForm = taskOperationXml.GetString(LegacyTaskOperationXml.OnCloseWorkflowForm);
			// These two values are read as strings and parsed by EnumHelper, with Default as the
			// fallback argument; the next three go through GetEnum with the same fallback.
			taskOperation.AddNavigateLinkToNotification = EnumHelper<BooleanType>.Parse(taskOperationXml.GetString(LegacyTaskOperationXml.AddNavigateLinkToNotification), BooleanType.Default);
			taskOperation.ParticipantMode = EnumHelper<WorkflowParticipantMode>.Parse(taskOperationXml.GetString(LegacyTaskOperationXml.ParticipantMode), WorkflowParticipantMode.Default);
			taskOperation.UpdateIfExists = taskOperationXml.GetEnum<BooleanType>(LegacyTaskOperationXml.UpdateIfExists, BooleanType.Default);
			taskOperation.UniqueParticipants = taskOperationXml.GetEnum<BooleanType>(LegacyTaskOperationXml.UniqueParticipants, BooleanType.Default);
			taskOperation.ReassignDisabled = taskOperationXml.GetEnum<BooleanType>(LegacyTaskOperationXml.ReassignDisabled, BooleanType.Default);
			// A new step is always created and holds only the name, even when the XML has no step
			// name.
			taskOperation.Step = new WorkflowStepDef { Name = taskOperationXml.GetString(LegacyTaskOperationXml.StepName)};

			var notificationsXml = taskOperationXml.Element(LegacyTaskOperationXml.Notifications);
			// Each child list is replaced only when its element exists; otherwise the operation
			// keeps the list it already had.
			if (notificationsXml != null)
			{
				var notificationLoader = new TaskNotificationLoader();
				// Items are read from child elements named Notification.
				taskOperation.Notifications = notificationLoader.CreateListFromXml(notificationsXml, "Notification").ToList();
			}

			var autoActionsXml = taskOperationXml.Element(LegacyTaskOperationXml.AutoActions);
			if (autoActionsXml != null)
			{
				var autoActionLoader = new WorkflowAutoActionLoader();
				taskOperation.AutoActions = autoActionLoader.CreateListFromXml(autoActionsXml).ToList();
			}
			
			var _commandsXml = taskOperationXml.Element(LegacyTaskOperationXml.Commands);
			if (_commandsXml != null)
			{
		        taskOperation.Commands = new LegacyHubCommandLoader().CreateListFromXml(_commandsXml).ToList();
			}
			
			// The script is read from the operation's own element under the PlatformScript name,
			// through the shared static loader.
			taskOperation.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(taskOperationXml, LegacyTaskOperationXml.PlatformScript, false);
		}

		/// <summary>
		/// Writes onto an element the caller supplies, so the caller chooses its name.
		/// </summary>
		public void CreateXml(LegacyTaskOperation taskOperation, XElement taskOperationXml)
		{
			taskOperationXml.SetValue(LegacyTaskOperationXml.NotifyParticipants, taskOperation.NotifyParticipants, false);
			taskOperationXml.SetValue(LegacyTaskOperationXml.Name, taskOperation.Name);
			taskOperationXml.SetValue(LegacyTaskOperationXml.Actor, taskOperation.Actor);
			taskOperationXml.SetValue(LegacyTaskOperationXml.Subject, taskOperation.Subject);
			taskOperationXml.SetValue(LegacyTaskOperationXml.WorkflowForm, taskOperation.WorkflowForm);
			taskOperationXml.SetValue(LegacyTaskOperationXml.WorkflowFormData, taskOperation.WorkflowFormData);
			taskOperationXml.SetValue(LegacyTaskOperationXml.EntityTransformName, taskOperation.EntityTransformName);
			taskOperationXml.SetValue(LegacyTaskOperationXml.OnCloseWorkflowForm, taskOperation.OnCloseWorkflowForm);
			// Written as the enum's ToString text with no default passed, unlike the enum values
			// written below.
			taskOperationXml.SetValue(LegacyTaskOperationXml.AddNavigateLinkToNotification, taskOperation.AddNavigateLinkToNotification.ToString());
			taskOperationXml.SetValue(LegacyTaskOperationXml.UniqueParticipants, taskOperation.UniqueParticipants, BooleanType.Default);
			taskOperationXml.SetValue(LegacyTaskOperationXml.UpdateIfExists, taskOperation.UpdateIfExists, BooleanType.Default);
			taskOperationXml.SetValue(LegacyTaskOperationXml.ReassignDisabled, taskOperation.ReassignDisabled, BooleanType.Default);
			taskOperationXml.SetValue(LegacyTaskOperationXml.ParticipantMode, taskOperation.ParticipantMode, WorkflowParticipantMode.Default);
			
			_scriptSettingsLoader.CreateInParentXml(taskOperationXml, LegacyTaskOperationXml.PlatformScript, taskOperation.PlatformScript);
			
			if (taskOperation.Step != null)
			{
				// Only the step name is written, which matches CreateFromXml, where only the name
				// is restored.
				taskOperationXml.SetValue(LegacyTaskOperationXml.StepName, taskOperation.Step.Name);
			}
			
			// Notifications and auto actions are written only when the list is non-empty, so an
			// empty list adds no element and, when read back, leaves the operation's existing list
			// in place.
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
			
			// Commands are written whenever the list is non-null, even when it is empty.
			if (taskOperation.Commands != null)
			{
		        taskOperationXml.Add(new LegacyHubCommandLoader().CreateListXml(taskOperation.Commands));
			}
		}
	}
}
