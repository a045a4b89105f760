/*
 * Collection of TaskMap objects over a property collection, new under a given name or wrapping
 * existing properties, with each item built by createTaskMap.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.migration
{
	public class TaskMapCollection : PropertiedCollection<TaskMap>
	{
		public TaskMapCollection(string name)
			: base(name, createTaskMap)
		{
		}

		public TaskMapCollection(PropertyCollection properties)
			: base(properties, createTaskMap)
		{
		}

		static TaskMap createTaskMap(PropertyCollection properties)
		{
			return new TaskMap(properties);
		}
	}
}
