/*
 * Describes one conversion in a workflow migration: a From and a To value, a flag for conversions
 * that only apply to task mappings, and a list of TaskMap entries, all kept in the object's
 * property collection. Each getter and its fluent setter share a method name and differ only by
 * parameter, and every setter returns the conversion for chaining.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.migration
{
	public class Conversion : Propertied
	{
		private TaskMapCollection _taskMaps;

		private static class Names
		{
			public const string Conversion = "Conversion";
			public const string From = "From";
			public const string To = "To";
			public const string TaskMaps = "TaskMaps";
			public const string TaskMapOnly = "TaskMapOnly";
		}

		public Conversion()
			: base(Names.Conversion)
		{
		}

		public Conversion(PropertyCollection properties)
			: base(properties)
		{
		}

		public string From()
		{
			return Properties.String(Names.From);
		}

		public Conversion From(string from)
		{
			Properties.String(Names.From, from);
			return this;
		}

		public string To()
		{
			return Properties.String(Names.To);
		}

		public Conversion To(string to)
		{
			Properties.String(Names.To, to);
			return this;
		}

		/// <summary>
		/// This states that this conversion is only for task mappings.
		/// </summary>
		public bool TaskMapOnly()
		{
			// An absent TaskMapOnly value reads as false.
			return Properties.BoolOrDefault(Names.TaskMapOnly, false).Value;
		}

		public Conversion TaskMapOnly(bool taskMapOnly)
		{
			Properties.Bool(Names.TaskMapOnly, taskMapOnly);
			return this;
		}

		public Conversion TaskMap(TaskMap taskMap)
		{
			// The task map collection is created on the first add, so TaskMaps() returns an empty
			// sequence until then.
			if (_taskMaps == null)
				_taskMaps = new TaskMapCollection(Properties.New(Names.TaskMaps));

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

			// Rebuilds the task map collection from stored properties, so a loaded conversion sees
			// the maps it was saved with.
			var taskMapsProperties = Properties.Properties(Names.TaskMaps);
			if (taskMapsProperties != null)
				_taskMaps = new TaskMapCollection(taskMapsProperties);
		}
	}
}
