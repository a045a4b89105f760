/*
 * Maps an Action to and from XML: the base loader runs first, then this type's attributes and
 * child parts. Scalar fields read with a fallback, either an empty string or the enum's Default,
 * and that same default is passed when writing. Nested parts go to their own loaders and are read
 * only when their element exists; otherwise the Action keeps the value it already had. Command
 * actions recurse, since each one's inner action is loaded and saved by this same loader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.action.loader
{
	/// <summary>
	/// Loads and saves an action: its target, operation, scope and parameters, the messages shown
	/// around it, its events, target conditions, host script and hooks, and its command actions.
	/// Default values and empty lists are left out of the XML.
	/// </summary>
	public class ActionLoader : AppResourceLoaderBase<Action>
	{
		public ActionLoader()
			: this(false)
		{
		}

		/// <summary>
		/// isPreAction only changes the collection name passed to the base, from Actions to
		/// PreActions. Each element is still named Action.
		/// </summary>
		public ActionLoader(bool isPreAction)
			: base(ActionXml.Action, isPreAction ? ActionXml.PreActions : ActionXml.Actions)
		{
		}

		/// <summary>
		/// The action in the named child element, or null when there is none.
		/// </summary>
		public Action CreateFromParentXml(XElement parentXml, XName elementName)
		{
			var actionXml = parentXml.Element(elementName);
			// A missing element gives null rather than an empty action, so callers can tell absent
			// from empty.
			return actionXml != null ? CreateFromXml(actionXml) : null;
		}

		/// <summary>
		/// Adds the action as a named child element unless it is missing or empty.
		/// </summary>
		public void CreateInParentXml(XElement parentXml, Action action, XName elementName)
		{
			// An empty action writes no element. Reading it back through CreateFromParentXml then
			// gives null, not an empty action.
			if (action == null || action.IsEmpty)
			{
				return;
			}
			parentXml.Add(CreateXml(action, elementName));
		}

		protected override void createFromXml(XElement actionXml, Action action)
		{
			// The base reads first; this type's own fields follow.
			base.createFromXml(actionXml, action);
			action.Ref = actionXml.GetString(ActionXml.Ref, string.Empty);
			action.TargetType = actionXml.GetEnum(ActionXml.TargetType, TargetType.Default);
			action.TargetResolutionType = actionXml.GetEnum(ActionXml.TargetResolutionType, TargetResolutionType.Default);
			action.Target = actionXml.GetString(ActionXml.Target, string.Empty);
			action.Operation = actionXml.GetEnum(ActionXml.Operation, Operation.Default);
			action.Scope = actionXml.GetEnum(ActionXml.Scope, TargetType.Default);
			action.ScopeTarget = actionXml.GetString(ActionXml.ScopeTarget, string.Empty);

			// A null result is not assigned, so the Action keeps the Parameters it already had.
			var parameters = new ParameterCollectionLoader().CreateFromParentXml(actionXml, ActionXml.Parameters);
			if (parameters != null)
			{
				action.Parameters = parameters;
			}

			var confirmationXml = actionXml.Element(ActionXml.Confirmation);
			if (confirmationXml != null)
			{
				action.Confirmation = new ConfirmationMessageLoader().CreateFromXml(confirmationXml);
			}

			var completeNotificationXml = actionXml.Element(ActionXml.CompleteNotification);
			if (completeNotificationXml != null)
			{
				action.CompleteNotification = new NotificationMessageLoader().CreateFromXml(completeNotificationXml);
			}

			var eventsXml = actionXml.Element(ActionXml.Events);
			if (eventsXml != null)
			{
				action.Events = new EventLoader().CreateListFromXml(eventsXml);
			}

			var targetWhereXml = actionXml.Element(ActionXml.TargetWhere);
			if (targetWhereXml != null)
			{
				action.TargetWhere = new ConditionalLoader().CreateListFromXml(targetWhereXml);
			}

			// Unlike the other parts, this is assigned even when the element is absent. What that
			// gives is decided by ScriptSettingsLoader.
			action.HostScript = new ScriptSettingsLoader().CreateFromParentXml(actionXml, ActionXml.HostScript);

			var hostHooksXml = actionXml.Element(ActionXml.HostHooks);
			if (hostHooksXml != null)
			{
				action.HostHooks = new HostHookLoader().CreateListFromXml(hostHooksXml);
			}

			var commandActionsXml = actionXml.Element(ActionXml.CommandActions);
			if (commandActionsXml != null)
			{
				// Each CommandAction child becomes one entry. ProcessSource falls back to the
				// enum's default value. The inner Action is read recursively through
				// CreateFromParentXml, so a missing Action child leaves it null.
				action.CommandActions = commandActionsXml.Elements(CommandActionXml.CommandAction).Select(commandActionXml => new CommandAction
				{
					Command = commandActionXml.GetString(CommandActionXml.Command),
					ProcessSource = commandActionXml.GetEnum(CommandActionXml.ProcessSource, default(ProcessSourceType)),
					Action = CreateFromParentXml(commandActionXml, CommandActionXml.Action)
				}).ToList();
			}
		}

		protected override void createXml(Action action, XElement actionXml)
		{
			base.createXml(action, actionXml);
			actionXml.SetValue(ActionXml.Ref, action.Ref);
			actionXml.SetValue(ActionXml.TargetType, action.TargetType, TargetType.Default);
			actionXml.SetValue(ActionXml.TargetResolutionType, action.TargetResolutionType, TargetResolutionType.Default);
			actionXml.SetValue(ActionXml.Target, action.Target);
			actionXml.SetValue(ActionXml.Operation, action.Operation, Operation.Default);
			actionXml.SetValue(ActionXml.Scope, action.Scope, TargetType.Default);
			actionXml.SetValue(ActionXml.ScopeTarget, action.ScopeTarget);

			// Parameters, Events, TargetWhere, HostHooks and CommandActions have their Count read
			// with no null check, so they must be non-null when saving. Confirmation and
			// CompleteNotification are null-checked instead.
			if (action.Parameters.Count > 0)
			{
				new ParameterCollectionLoader().CreateInParentXml(actionXml, ActionXml.Parameters, action.Parameters);
			}

			if (action.Confirmation != null)
			{
				actionXml.Add(new ConfirmationMessageLoader().CreateXml(action.Confirmation, ActionXml.Confirmation));
			}

			if (action.CompleteNotification != null)
			{
				actionXml.Add(new NotificationMessageLoader().CreateXml(action.CompleteNotification, ActionXml.CompleteNotification));
			}

			if (action.Events.Count > 0)
			{
				actionXml.Add(new EventLoader().CreateListXml(action.Events, ActionXml.Events));
			}

			if (action.TargetWhere.Count > 0)
			{
				actionXml.Add(new ConditionalLoader().CreateXmlFromList(action.TargetWhere, ActionXml.TargetWhere));
			}

			// Called for every action; whether null settings write anything is decided by the
			// script loader.
			new ScriptSettingsLoader().CreateInParentXml(actionXml, ActionXml.HostScript, action.HostScript);

			if (action.HostHooks.Count > 0)
			{
				actionXml.Add(new HostHookLoader().CreateListXml(action.HostHooks, ActionXml.HostHooks));
			}

			if (action.CommandActions.Count > 0)
			{
				var commandActionsXml = new XElement(ActionXml.CommandActions);
				foreach (var commandAction in action.CommandActions)
				{
					var commandActionXml = new XElement(CommandActionXml.CommandAction);
					commandActionXml.SetValue(CommandActionXml.Command, commandAction.Command);
					commandActionXml.SetValue(CommandActionXml.ProcessSource, commandAction.ProcessSource, default(ProcessSourceType));
					// Written through CreateInParentXml, so a null or empty inner action leaves no
					// Action child and reads back as null.
					CreateInParentXml(commandActionXml, commandAction.Action, CommandActionXml.Action);
					commandActionsXml.Add(commandActionXml);
				}
				actionXml.Add(commandActionsXml);
			}
		}
	}
}
