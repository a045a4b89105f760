/*
 * Abstract, bindable base that lets RecurrenceOperationCollection hold operations such as
 * ReconcileOperation in one typed list.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.recurrence
{
	[Bindable(true)]
	public abstract class RecurrenceOperation : Propertied
	{
		public RecurrenceOperation(string name) : base(name)
		{
		}

		public RecurrenceOperation(PropertyCollection properties) : base(properties)
		{
		}
	}
}
