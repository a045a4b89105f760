/*
 * Holds an ordered set of steps stored as property collections, using createStep so each stored
 * item is read back through Step's loading constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class StepCollection : PropertiedCollection<Step>
	{
		public StepCollection(string name) : base(name, createStep)
		{
		}

		public StepCollection(PropertyCollection properties) : base(properties, createStep)
		{
		}

		private static Step createStep(PropertyCollection properties)
		{
			return new Step(properties);
		}
	}
}
