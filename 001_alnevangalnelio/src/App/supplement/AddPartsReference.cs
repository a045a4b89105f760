/*
 * A PartsReference subclass that passes "Add" to its base constructor and exposes nested parts
 * references as an ordered collection. That collection is built over this object's own Properties
 * bag.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.App.supplement
{
	public class AddPartsReference :  PartsReference
	{
		/// <summary>
		/// Assigned only in onPropertiesSet, so PartsReferences() returns null until that hook has
		/// run.
		/// </summary>
		PropertiedCollection<alnevan.galnelio.app.parts.PartsReference> _partsReferences;

		public IOrdered<alnevan.galnelio.app.parts.PartsReference> PartsReferences()
		{
			return _partsReferences;
		}

		public AddPartsReference() : base( "Add" )
		{
		}

		public AddPartsReference(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			_partsReferences = new PropertiedCollection<alnevan.galnelio.app.parts.PartsReference>(Properties);
		}
	}
}
