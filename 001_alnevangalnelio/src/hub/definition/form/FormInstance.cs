/*
 * Provides the plain concrete form, named "Form", which FormCollection.CreateForm builds for
 * sub-collections with that name.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form {
	[Bindable(true)]
	public class FormInstance : Form<Form> {
		public FormInstance() : base(Names.Form) { }

		public FormInstance(PropertyCollection properties) : base(properties) { }
	}
}
