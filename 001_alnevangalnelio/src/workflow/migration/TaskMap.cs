/*
 * Describes how tasks of one workflow step are mapped during migration: a step index, the form the
 * task comes from, target step and entity definition names, reparenting options, a delete flag, an
 * optional RemapTo and nested child task maps. Scalar values live in the object's properties. The
 * RemapTo and the child maps are also kept as objects in fields, and onPropertiesSet rebuilds
 * those fields from stored properties so they match after loading. Because a TaskMap can contain a
 * TaskMapCollection of TaskMaps, maps form a tree of any depth.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.migration
{
	public class TaskMap : Propertied
	{
		public TaskMapCollection _taskMaps;
		private ConditionCollection _remapConditions;
		private RemapTo _remapTo;

		private static class Names
		{
			public const string TaskMap = "TaskMap";
			public const string TaskMaps = "TaskMaps";

			public const string StepIndex = "StepIndex";
			public const string FromForm = "FromForm";
			public const string To = "To";
			public const string EntityDefTo = "EntityDefTo";
			public const string EntityDefToOriginal = "EntityDefToOriginal";
			public const string ReparentTo = "ReparentTo";
			public const string ReparentToStep = "ReparentToStep";
			public const string RemapTo = "RemapTo";

			public const string Condition = "RemapMatch";
		}

		public TaskMap()
			: base(Names.TaskMap)
		{
		}

		public TaskMap(PropertyCollection properties)
			: base(properties)
		{
		}


		public int StepIndex()
		{
			// An absent StepIndex reads as 0, so index 0 and a missing value can't be told apart
			// here.
			return Properties.IntOrDefault(Names.StepIndex, 0).GetValueOrDefault();
		}

		public TaskMap StepIndex(int stepIndex)
		{
			Properties.Int(Names.StepIndex, stepIndex);
			return this;
		}

		public string FromForm()
		{
			return Properties.String(Names.FromForm);
		}

		public TaskMap FromForm(string fromForm)
		{
			Properties.String(Names.FromForm, fromForm);
			return this;
		}

		public string To()
		{
			return Properties.String(Names.To);
		}

		public TaskMap To(string to)
		{
			Properties.String(Names.To, to);
			return this;
		}

		public string EntityDefTo()
		{
			return Properties.String(Names.EntityDefTo);
		}

		public TaskMap EntityDefTo(string to)
		{
			Properties.String(Names.EntityDefTo, to);
			return this;
		}

		public string EntityDefToOriginal()
		{
			return Properties.String(Names.EntityDefToOriginal);
		}

		public TaskMap EntityDefToOriginal(string to)
		{
			Properties.String(Names.EntityDefToOriginal, to);
			return this;
		}


		public string ReparentTo()
		{
			return Properties.String(Names.ReparentTo);
		}

		public TaskMap ReparentTo(string to)
		{
			Properties.String(Names.ReparentTo, to);
			return this;
		}

		public bool ReparentToStep()
		{
			return Properties.BoolOrDefault(Names.ReparentToStep, false).Value;
		}

		public TaskMap ReparentToStep(bool to)
		{
			Properties.Bool(Names.ReparentToStep, to);
			return this;
		}

		public bool DeleteTask()
		{
			// This value is stored under the literal key "DeleteTask", which has no entry in
			// Names.
			return Properties.BoolOrDefault("DeleteTask", false).Value;
		}

		public TaskMap DeleteTask(bool deleteTask)
		{
			Properties.Bool("DeleteTask", deleteTask);
			return this;
		}

		public RemapTo RemapTo()
		{
			return _remapTo;
		}

		/// <summary>
		/// Both the field and the properties under the RemapTo name are set, so the remap survives
		/// a reload through onPropertiesSet. The remapTo argument must not be null, since its
		/// Properties are read.
		/// </summary>
		public TaskMap RemapTo(RemapTo remapTo)
		{
			_remapTo = remapTo;
			Properties.Properties(Names.RemapTo, remapTo.Properties);
			return this;
		}


		public TaskMap AddTaskMap( TaskMap taskMap )
		{
			// The child collection is created on the first add; until then TaskMaps() returns an
			// empty sequence.
			if (_taskMaps == null)
				_taskMaps = new TaskMapCollection( Properties.New(Names.TaskMaps) );

			_taskMaps.Add(taskMap);

			return this;
		}

		public IEnumerable<TaskMap> TaskMaps()
		{
			return _taskMaps ?? Enumerable.Empty<TaskMap>();
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var mapTasksProperties = Properties.Properties(Names.TaskMaps);
			if (mapTasksProperties != null)
				_taskMaps = new TaskMapCollection(mapTasksProperties);

			var remapProperties = Properties.Properties( Names.RemapTo );
			if (remapProperties != null)
				_remapTo = new RemapTo(remapProperties);
		}
	}
}
