/*
 * Describes an import form, always static, that names the import definition it uses under
 * "ImportDef".
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form {
	[Bindable(true)]
	public class Import : Form<Import> {
		/// <summary>
		/// Overrides the Form default of false.
		/// </summary>
		public override bool IsStatic() {
			return true;
		}

		[Bindable(true)]
		public string ImportDef() {
			return Properties.String(Names.ImportDef);
		}

		public Import ImportDef(string name) {
			Properties.String(Names.ImportDef, name);
			return this;
		}

		public Import() : base("Import") { }

		public Import(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Inside Import, this class hides Form.Names, so Names.ImportDef resolves here.
		/// </summary>
		public static class Names {
			public const string ImportDef = "ImportDef";
		}
	}
}
