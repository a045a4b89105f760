/*
 * Describes a contact check by a required flag, an Is mode, a partition id, a path and a nested
 * ContactIn group filter, all kept in the property collection. The nested filter is also cached as
 * a ContactIn object in _contactIn. The In setter writes both the field and the nested collection,
 * and onPropertiesSet rebuilds the field from stored properties, so In() returns a wrapper whether
 * the condition was built in code or loaded from properties.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
	[Bindable(true)]
	public class ContactCondition : Condition {
		protected ContactIn _contactIn;

		[Bindable(true)]
		public bool IsRequired() {
			return Properties.BoolOrDefault(Names.IsRequired, false).Value;
		}

		public ContactCondition IsRequired(bool isRequired) {
			Properties.Bool(Names.IsRequired, isRequired);
			return this;
		}

		[Bindable(true)]
		public ContactIs Is() {
			return Properties.EnumOrDefault<ContactIs>(Names.Is, ContactIs.Default);
		}

		public ContactCondition Is(ContactIs contactIs) {
			Properties.Enum(Names.Is, contactIs);
			return this;
		}

		[Bindable(true)]
		public long PartitionId() {
			return Properties.Long(Names.PartitionId);
		}

		public ContactCondition PartitionId(long partitionId) {
			Properties.Long(Names.PartitionId, partitionId);
			return this;
		}

		[Bindable(true)]
		public ContactIn In() {
			return _contactIn;
		}

		public ContactCondition In(ContactIn contactIn) {
			_contactIn = contactIn;
			// Passing null hands on null for the nested collection through the null-conditional
			// instead of throwing here.
			Properties.Properties(Names.In, _contactIn?.Properties);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string Path() {
			return Properties.String(Names.Path);
		}

		public ContactCondition Path(string path) {
			Properties.String(Names.Path, path);
			return this;
		}

		private static class Names {
			public const string In = "In";
			public const string Is = "Is";
			public const string Contact = "Contact";
			public const string Path = "Path";
			public const string PartitionId = "PartitionId";
			public const string IsRequired = "IsRequired";
		}

		public ContactCondition() : base("Contact") { }
		public ContactCondition(PropertyCollection properties) : base(properties) { }

		protected override void onPropertiesSet() {
			base.onPropertiesSet();
			// The wrapper is rebuilt only when an In collection exists; otherwise _contactIn keeps
			// whatever it already held.
			var c = Properties.Properties(Names.In);
			if (c != null)
				_contactIn = new ContactIn(c);
		}
	}
}
