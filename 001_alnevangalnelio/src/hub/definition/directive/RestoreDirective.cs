/*
 * Marks a restore step with only a fixed directive name and no settings, and it is flagged as not
 * bindable.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(false)]
	public class RestoreDirective : Directive
	{
		private static class Names
		{
			public const string Restore = "Restore";
		}

		public RestoreDirective() : base(Names.Restore) { }
		public RestoreDirective(PropertyCollection properties) : base(properties) { }
	}
}
