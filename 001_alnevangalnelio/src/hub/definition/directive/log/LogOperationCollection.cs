/*
 * Collection of log operations. Its factory rebuilds AddLog for entries named by AddLog.Names.Add
 * and returns null for any other name.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.directive.log
{
	public class LogOperationCollection : PropertiedCollection<LogOperation>
	{
		public LogOperationCollection(string name) : base(name, createLog)
		{
		}

		public LogOperationCollection(PropertyCollection properties) : base(properties, createLog)
		{
		}

		private static LogOperation createLog(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case AddLog.Names.Add:
					return new AddLog(properties);
			}
			return null;
		}
	}
}
