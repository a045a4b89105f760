/*
 * Describes a transport delete step with one DeleteTarget flag stored in the inherited Properties
 * store. The getter supplies true when the key is unset, so the flag reads true unless
 * DeleteTarget(false) has been written.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class TransportDeleteDirective : Directive
	{
		private static class Names
		{
			public const string TransportDelete = "TransportDelete";
			public const string DeleteTarget = "DeleteTarget";
		}

		[Bindable(true)]
		public bool DeleteTarget() { return Properties.BoolOrDefault(Names.DeleteTarget, true).Value; }

		public TransportDeleteDirective DeleteTarget(bool deleteTarget)
		{
			Properties.Bool(Names.DeleteTarget, deleteTarget);
			return this;
		}

		public TransportDeleteDirective() : base(Names.TransportDelete) { }
		public TransportDeleteDirective(PropertyCollection properties) : base(properties) { }
	}
}
