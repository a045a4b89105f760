/*
 * Defines a type condition named HubPath with no settings of its own; it is either started new or
 * wrapped around existing properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(true)]
	public class HubPathCondition : TypeCondition<HubPathCondition>
	{
		public HubPathCondition()
			: base("HubPath")
		{
		}

		public HubPathCondition(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
