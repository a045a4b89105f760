/*
 * Log operation named "Add" that extends LogOperation<AddLog> with an entities variable name and a
 * source log. Because T is AddLog, the inherited LogName and LogLabel setters return AddLog.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.log
{
	public class AddLog : LogOperation<AddLog>
	{
		public static class Names
		{
			/// <summary>
			/// LogOperationCollection switches on this constant, so it must match the name passed
			/// to the base.
			/// </summary>
			public const string Add = "Add";
		}

		public string EntitiesVariable()
		{
			return this.Properties.String("EntitiesVariable");
		}

		public AddLog EntitiesVariable(string entitiesVariable)
		{
			this.Properties.String("EntitiesVariable", entitiesVariable);
			return this;
		}

		public string SourceLog()
		{
			return this.Properties.String("SourceLog");
		}

		public AddLog SourceLog(string sourceLog)
		{
			this.Properties.String("SourceLog", sourceLog);
			return this;
		}

		public AddLog() : base(Names.Add)
		{
		}

		public AddLog(PropertyCollection properties) : base(properties)
		{
		}
	}
}
