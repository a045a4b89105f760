/*
 * Holds the definition of one workflow step: its names, text, default view, events, groups, roles,
 * legacy commands, an optional platform script and optional migration settings. A step is either
 * built empty or deep-copied from another step. When built empty, its four lists are ready and the
 * script and migration stay null. When copied, each list element is rebuilt through its own copy
 * constructor, so the new step shares no list with the source. The copyKeys flag only reaches the
 * events; the other parts are copied the same way whichever value is passed.
 */
using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.group;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.migration;

namespace alnevan.galnelio.workflow
{
	public class WorkflowStepDef
	{
		private ScriptSettings _platformScript;

		private string _defaultView;
		private string _description;
		private List<WorkflowEvent> _events;
		private List<Group> _groups;
		private string _label;
		private string _name;
		private List<AppRole> _roles;
		private List<LegacyHubCommand> _commands;
		private WorkflowStepDefMigration _stepMigration;

		/// <summary>
		/// Constructor.
		/// </summary>
		public WorkflowStepDef()
		{
			Events = new List<WorkflowEvent>();
			Roles = new List<AppRole>();
			Groups = new List<Group>();
			Commands = new List<LegacyHubCommand>();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public WorkflowStepDef(WorkflowStepDef workflowStep, bool copyKeys)
		{
			this.DefaultView = workflowStep.DefaultView;
			this.Description = workflowStep.Description;
			this.Label = workflowStep.Label;
			this.Name = workflowStep.Name;

			// A null list on the source becomes an empty list here and in the three blocks below,
			// so a copied step never starts with null Events, Groups, Roles or Commands.
			this.Events = new List<WorkflowEvent>();
			if (workflowStep.Events != null)
			{
				foreach (var wfEvent in workflowStep.Events)
				{
					this.Events.Add(new WorkflowEvent(wfEvent, copyKeys));
				}
			}

			this.Groups = new List<Group>();
			if (workflowStep.Groups != null)
			{
				foreach (var group in workflowStep.Groups)
				{
					// Groups are always copied with false, whatever copyKeys is.
					this.Groups.Add(new Group(group, false));
				}
			}

			this.Roles = new List<AppRole>();
			if (workflowStep.Roles != null)
			{
				foreach (var role in workflowStep.Roles)
				{
					this.Roles.Add(new AppRole(role));
				}
			}

			this.Commands = new List<LegacyHubCommand>();
			if (workflowStep.Commands != null)
			{
				foreach (var command in workflowStep.Commands)
				{
					this.Commands.Add(new LegacyHubCommand(command));
				}
			}

			// The script stays null when the source has none.
			if (workflowStep.PlatformScript != null)
			{
				this.PlatformScript = new ScriptSettings(workflowStep.PlatformScript);
			}

			// Migration settings are rebuilt around a new PropertyCollection made from the
			// source's properties, rather than by sharing the source's migration object.
			if (workflowStep.StepMigration != null)
				StepMigration = new WorkflowStepDefMigration(new PropertyCollection(workflowStep.StepMigration.Properties));
		}

		public ScriptSettings PlatformScript
		{
			get { return _platformScript; }
			set { _platformScript = value; }
		}

		public string DefaultView
		{
			get { return _defaultView; }
			set { _defaultView = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public List<WorkflowEvent> Events
		{
			get { return _events; }
			set { _events = value; }
		}

		public List<Group> Groups
		{
			get { return _groups; }
			set { _groups = value; }
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public List<AppRole> Roles
		{
			get { return _roles; }
			set { _roles = value; }
		}
		
		/// <summary>
		/// Returns a list of commands for the step.
		/// </summary>
		public List<LegacyHubCommand> Commands
		{
			get { return _commands; }
			set { _commands = value; }
		}

		public WorkflowStepDefMigration StepMigration
		{
			get { return _stepMigration; }
			set { _stepMigration = value; }
		}
	}
}
