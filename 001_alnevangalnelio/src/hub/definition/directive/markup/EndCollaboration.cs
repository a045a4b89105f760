/*
 * Markup operation with no settings beyond its name "EndCollaboration", which
 * MarkupOperationCollection uses to recreate it.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.markup
{
	[Bindable(true)]
	public class EndCollaboration : MarkupOperation
	{
		public static class Names
		{
			public const string EndCollaboration = "EndCollaboration";
		}

		public EndCollaboration() : base(Names.EndCollaboration)
		{
		}

		public EndCollaboration(PropertyCollection properties) : base(properties)
		{
		}
	}
}
