/*
 * Holds a single stored boolean under the Constant type name; the bool constructor sets it
 * immediately.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
	[Bindable(true)]
	public class ConstantCondition : Condition {
		[Bindable(true)]
		public bool Value() {
			// A missing Value key reads as false, so a bare new ConstantCondition() holds false.
			return Properties.BoolOrDefault(Names.Value, false).Value;
		}

		public ConstantCondition Value(bool value) {
			Properties.Bool(Names.Value, value);
			return this;
		}

		private static class Names {
			public const string Value = "Value";
		}

		public ConstantCondition() : base("Constant") { }
		public ConstantCondition(bool value) : base("Constant") { Value(value); }
		public ConstantCondition(PropertyCollection properties) : base(properties) { }
	}
}
