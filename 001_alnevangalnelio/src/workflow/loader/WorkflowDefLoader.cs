/*
 * Reads and writes a workflow definition as XML on top of AppResourceLoaderBase, whose part of
 * each direction runs first. Scalar settings are mapped directly. Each nested section (actors,
 * steps, step transitions, actions, maintenance views, triggers, platform script) is delegated to
 * its own loader. Most of these loaders sit in static fields, created once by the static
 * constructor and shared by every instance. On read, the nested sections and the migration block
 * are skipped while a LegacyLoadSuppressionScope is current, but resources are read in either
 * case. On write, each collection is emitted only when it has items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.migration;

namespace alnevan.galnelio.workflow.loader
{
	/// <summary>
	/// Generated code for WorkflowDef class.
	/// </summary>
	public class WorkflowDefLoader : AppResourceLoaderBase<WorkflowDef>
	{
		// # # -=UDTHE=- Start Reference members.
		private static WorkflowStepDefLoader _workflowStepLoader;
		/// <summary>
		/// These fields are static, so one instance of each nested loader serves every
		/// WorkflowDefLoader and every call.
		/// </summary>
		private static WorkflowStepTransitionLoader _workflowStepTransitionLoader;
		private static WorkflowActionLoader _workflowActionLoader;
		private static WorkflowMaintenanceViewLoader _workflowMaintenanceViewLoader;
		private static LegacyHubActorLoader _flowActorLoader;
		private static WorkflowTriggerLoader _workflowTriggerLoader;
		// # # -=UDTHE=- End Reference members.

		static WorkflowDefLoader()
		{
			// # # -=UDTHE=- Start Initializing static reference members.
			_flowActorLoader = new LegacyHubActorLoader();
			_workflowStepLoader = new WorkflowStepDefLoader();
			_workflowStepTransitionLoader = new WorkflowStepTransitionLoader();
			_workflowActionLoader = new WorkflowActionLoader();
 			_workflowMaintenanceViewLoader = new WorkflowMaintenanceViewLoader();
			_workflowTriggerLoader = new WorkflowTriggerLoader();
			// # # -=UDTHE=- End Initializing static reference members.
		}

	    // # # -=UDTHE=- Start Constructor.
		public WorkflowDefLoader() : base(WorkflowDef.Xml.WorkflowDef, WorkflowDef.Xml.WorkflowDefs) { }
		// # # -=UDTHE=- End Constructor.

		/// <summary>
		/// Fills in the fields of workflowDef with workflowDefXml
		/// </summary>
		/// <param name="workflowDefXml"></param>
		/// <param name="workflowDef"></param>
		protected override void createFromXml(XElement workflowDefXml, WorkflowDef workflowDef)
		{
			// Base fields are filled before the workflow fields, so this override adds to the base
			// mapping rather than replacing it.
			base.createFromXml(workflowDefXml, workflowDef);

			// # # -=UDTHE=- Start CreateFromXml.
			workflowDef.AppName = workflowDefXml.GetString(WorkflowDef.Xml.AppName);
			workflowDef.Description = workflowDefXml.GetString(WorkflowDef.Xml.Description);
			workflowDef.Label = workflowDefXml.GetString(WorkflowDef.Xml.Label);
			workflowDef.DocumentEntityDef = workflowDefXml.GetString(WorkflowDef.Xml.DocumentEntityDef);
			workflowDef.StartActionLabel = workflowDefXml.GetString(WorkflowDef.Xml.StartActionLabel);
			workflowDef.Version = workflowDefXml.GetString(WorkflowDef.Xml.Version);
			workflowDef.SourceEntityDef = workflowDefXml.GetString(WorkflowDef.Xml.SourceEntityDef);
			workflowDef.DefaultView = workflowDefXml.GetString(WorkflowDef.Xml.DefaultView);
			workflowDef.DefaultNewView = workflowDefXml.GetString(WorkflowDef.Xml.DefaultNewView);
			// WorkflowKind.Default and BooleanType.Default are passed as the default arguments for
			// Kind and Debug, and false for SkipForNewEntityFlow.
			workflowDef.Kind = workflowDefXml.GetEnum<WorkflowKind>(WorkflowDef.Xml.Kind, WorkflowKind.Default);
			workflowDef.Debug = workflowDefXml.GetEnum<BooleanType>(WorkflowDef.Xml.Debug, BooleanType.Default);
			workflowDef.InflowEntityDefName = workflowDefXml.GetString(WorkflowDef.Xml.InflowEntityDefName);
			workflowDef.InflowStartActionName = workflowDefXml.GetString(WorkflowDef.Xml.InflowStartActionName);
			workflowDef.SkipForNewEntityFlow = workflowDefXml.GetBool(WorkflowDef.Xml.SkipForNewEntityFlow, false);

			// While a LegacyLoadSuppressionScope is current, this whole block is skipped. The
			// definition then gets only its scalar fields and resources, and its collections keep
			// whatever a new WorkflowDef starts with.
			if (ThreadContext<LegacyLoadSuppressionScope>.Current == null)
			{
				XElement hubActorsXml = workflowDefXml.Element("Actors");
				if (hubActorsXml != null)
				{
					// Actors, Steps, StepTransitions and Actions are replaced by assignment.
					// MaintenanceViews and WorkflowTriggers below are instead appended to existing
					// collections, so those two must already be non-null on the WorkflowDef being
					// filled.
					workflowDef.Actors = _flowActorLoader.CreateListFromXml(hubActorsXml).ToList();
				}

				XElement stepsXml = workflowDefXml.Element("Steps");
				if (stepsXml != null)
				{
					workflowDef.Steps = _workflowStepLoader.CreateListFromXml(stepsXml).ToList();
				}

				XElement stepTransitionsXml = workflowDefXml.Element("StepTransitions");
				if (stepTransitionsXml != null)
				{
					workflowDef.StepTransitions = _workflowStepTransitionLoader.CreateListFromXml(stepTransitionsXml).ToList();
				}

				XElement actionsXml = workflowDefXml.Element("Actions");
				if (actionsXml != null)
				{
					// Unlike the lists above, Actions receives the loader result directly, without
					// ToList.
					workflowDef.Actions = _workflowActionLoader.CreateListFromXml(actionsXml);
				}

				XElement viewsXml = workflowDefXml.Element("MaintenanceViews");
				if (viewsXml != null)
				{
					workflowDef.MaintenanceViews.AddRange(_workflowMaintenanceViewLoader.CreateListFromXml(viewsXml));
				}

				XElement triggersXml = workflowDefXml.Element("WorkflowTriggers");
				if (triggersXml != null)
				{
					workflowDef.WorkflowTriggers.AddRange(_workflowTriggerLoader.CreateListFromXml(triggersXml));
				}

				// This call runs even when no PlatformScript element exists; how absence and the
				// false argument are handled is up to ScriptSettingsLoader.
				workflowDef.PlatformScript = new ScriptSettingsLoader().CreateFromParentXml(workflowDefXml, "PlatformScript", false);

				// The migration block is looked up under the dotted name
				// WorkflowDef.WorkflowDefMigration. It is wrapped in a PropertyCollection named
				// WorkflowDefMigration before WorkflowDefMigration is constructed from it.
				XElement workflowDefMigrationXml = workflowDefXml.Element("WorkflowDef.WorkflowDefMigration");
				if (workflowDefMigrationXml != null)
				{
					PropertyCollection properties = new PropertyCollection(workflowDefMigrationXml, "WorkflowDefMigration");
					workflowDef.WorkflowDefMigration = new WorkflowDefMigration(properties);
				}
			}

			// Resources sit outside the suppression check, so they load even when the nested
			// sections are skipped. ResourceContainerLoader fills the existing
			// workflowDef.Resources in place, using this loader's Session.
			XElement resourcesXml = workflowDefXml.Element("Resources");
			if (resourcesXml != null)
			{
				var resourceContainerLoader = new ResourceContainerLoader(this.Session);
				resourceContainerLoader.CreateFromXml(resourcesXml, workflowDef.Resources);
			}
			// # # -=UDTHE=- End CreateFromXml.
		}

		/// <summary>
		/// Fills in workflowDefXml with values from its corresponding WorkflowDef instance.
		/// </summary> 
		/// <param name="workflowDef"></param>
		/// <param name="workflowDefXml"></param>
		protected override void createXml(WorkflowDef workflowDef, XElement workflowDefXml)
		{
			// As on the read side, the base writes its part before the workflow fields are added.
			base.createXml(workflowDef, workflowDefXml);

			// # # -=UDTHE=- Start CreateXml.
			workflowDefXml.SetValue(WorkflowDef.Xml.AppName, workflowDef.AppName);
			workflowDefXml.SetValue(WorkflowDef.Xml.Description, workflowDef.Description);
			workflowDefXml.SetValue(WorkflowDef.Xml.Label, workflowDef.Label);
			workflowDefXml.SetValue(WorkflowDef.Xml.DocumentEntityDef, workflowDef.DocumentEntityDef);
			workflowDefXml.SetValue(WorkflowDef.Xml.StartActionLabel, workflowDef.StartActionLabel);
			workflowDefXml.SetValue(WorkflowDef.Xml.Version, workflowDef.Version);
			workflowDefXml.SetValue(WorkflowDef.Xml.SourceEntityDef, workflowDef.SourceEntityDef);
			workflowDefXml.SetValue(WorkflowDef.Xml.DefaultView, workflowDef.DefaultView);
			workflowDefXml.SetValue(WorkflowDef.Xml.DefaultNewView, workflowDef.DefaultNewView);
			// Kind is written as its enum name, which GetEnum reads back. SkipForNewEntityFlow
			// likewise becomes the bool's text, True or False.
			workflowDefXml.SetValue(WorkflowDef.Xml.Kind, workflowDef.Kind.ToString());
			// Debug goes through the enum overload that also receives BooleanType.Default, unlike
			// Kind, which is written as a plain string.
			workflowDefXml.SetValue(WorkflowDef.Xml.Debug, (Enum)workflowDef.Debug, (Enum)BooleanType.Default);
			workflowDefXml.SetValue(WorkflowDef.Xml.InflowEntityDefName, workflowDef.InflowEntityDefName);
			workflowDefXml.SetValue(WorkflowDef.Xml.InflowStartActionName, workflowDef.InflowStartActionName);
			workflowDefXml.SetValue(WorkflowDef.Xml.SkipForNewEntityFlow, workflowDef.SkipForNewEntityFlow.ToString());

			// Each collection is written only when it is non-null and non-empty. An empty list
			// therefore produces no wrapper element and, on read, leaves the collection as a new
			// WorkflowDef starts it.
			if (workflowDef.Actors != null && workflowDef.Actors.Any())
			{
				workflowDefXml.Add(_flowActorLoader.CreateListXml(workflowDef.Actors));
			}

			if (workflowDef.Steps != null && workflowDef.Steps.Any())
			{
				workflowDefXml.Add(_workflowStepLoader.CreateListXml(workflowDef.Steps));
			}

			if (workflowDef.StepTransitions != null && workflowDef.StepTransitions.Any())
			{
				workflowDefXml.Add(_workflowStepTransitionLoader.CreateListXml(workflowDef.StepTransitions));
			}

			if (workflowDef.Actions != null && workflowDef.Actions.Any())
			{
				workflowDefXml.Add(_workflowActionLoader.CreateListXml(workflowDef.Actions));
			}

			if (workflowDef.MaintenanceViews != null && workflowDef.MaintenanceViews.Any())
			{
				// MaintenanceViews and WorkflowTriggers pass their wrapper names explicitly, and
				// these are the same names createFromXml looks up.
				workflowDefXml.Add(_workflowMaintenanceViewLoader.CreateListXml(workflowDef.MaintenanceViews, "MaintenanceViews"));
			}

			if (workflowDef.WorkflowTriggers != null && workflowDef.WorkflowTriggers.Any())
			{
				workflowDefXml.Add(_workflowTriggerLoader.CreateListXml(workflowDef.WorkflowTriggers, "WorkflowTriggers"));
			}

			if (workflowDef.PlatformScript != null)
			{
				new ScriptSettingsLoader().CreateInParentXml(workflowDefXml, "PlatformScript", workflowDef.PlatformScript);
			}

			// Add Resources to the document
			var resourceXml = new XElement("Resources");
			// The Resources element is built up front but added only when Resources is non-null.
			// Unlike the collections above, it is added even when the container is empty.
			if (workflowDef.Resources != null)
			{
				var resourceContainerLoader = new ResourceContainerLoader(this.Session);
				resourceContainerLoader.CreateXml(workflowDef.Resources, resourceXml);
				workflowDefXml.Add(resourceXml);
			}

			if (workflowDef.WorkflowDefMigration != null)
			{
				// Migration properties are serialized by the PropertyCollection itself, with
				// WorkflowDef passed as its name argument.
				var workflowDefMigrationXml = workflowDef.WorkflowDefMigration.Properties.CreateXml("WorkflowDef");
				workflowDefXml.Add(workflowDefMigrationXml);
			}



			// # # -=UDTHE=- End CreateXml.
		}
	}
}
