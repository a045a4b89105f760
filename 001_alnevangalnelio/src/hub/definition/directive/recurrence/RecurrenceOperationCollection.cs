/*
 * Collection of recurrence operations whose factory accepts only ReconcileOperation entries.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.directive.recurrence
{
	public class RecurrenceOperationCollection : PropertiedCollection<RecurrenceOperation>
	{
		public RecurrenceOperationCollection(string name) : base(name, createRecurrenceOperation)
		{
		}

		public RecurrenceOperationCollection(PropertyCollection properties) : base(properties, createRecurrenceOperation)
		{
		}

		private static RecurrenceOperation createRecurrenceOperation(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case ReconcileOperation.Names.ReconcileOperation:
					return new ReconcileOperation(properties);

			}
			// Unlike the other operation collections, an unknown name throws DefinitionException
			// with that name appended, so a bad entry fails instead of yielding null.
			throw new DefinitionException("Unknown assignment " + properties.PropertyName);
		}
	}
}
