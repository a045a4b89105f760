/*
 * Shared base type so MarkupOperationCollection can hold every markup operation in one list.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.markup
{
	public abstract class MarkupOperation : Propertied
	{
		public MarkupOperation(string name) : base(name)
		{
		}

		public MarkupOperation(PropertyCollection properties) : base(properties)
		{
		}
	}
}
