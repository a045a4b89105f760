/*
 * A nested property object carrying a Groups string for a contact condition; ContactCondition
 * stores its collection under its In key and rebuilds it from there.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
	[Bindable(true)]
	public class ContactIn : Propertied {
		public ContactIn() : base("ContactIn") { }

		public ContactIn(PropertyCollection properties) : base(properties) { }

		[Bindable(true)]
		public string Groups() {
			return Properties.String(Names.Groups);
		}

		public ContactIn Groups(string groups) {
			Properties.String(Names.Groups, groups);
			return this;
		}

		private static class Names {
			public const string ContactIn = "ContactIn";
			public const string Groups = "Groups";
		}
	}
}
