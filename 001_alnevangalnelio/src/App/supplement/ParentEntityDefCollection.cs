/*
 * Ordered collection of parent entity definitions that flattens grouped children on load. Each
 * child named after a SupplementAction member is split into one item per inner entry, and each
 * item is tagged with that action. The group is then removed from the stored properties.
 */
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class ParentEntityDefCollection : PropertiedCollection<EntityDefParentEntityDef>
	{
		public ParentEntityDefCollection(string collectionName) : base(collectionName, EntityDefParentEntityDef.Create) { }
		public ParentEntityDefCollection(PropertyCollection properties) : base(properties, EntityDefParentEntityDef.Create) { }

		protected override void onPropertiesSet()
		{
			// Loops over a copied list because addMultiple removes groups from Properties during
			// the loop; the base call comes after, so it sees Properties with those groups gone.
			foreach (var properties in Properties.ToList())
			{
				addMultiple(properties);
			}
			base.onPropertiesSet();
		}
		private void addMultiple(PropertyCollection pc)
		{
			// Skips empty children and children whose name does not parse as a SupplementAction.
			// Enum.TryParse also accepts numeric strings, so a child named "0" counts as an
			// action.
			if (pc.Count == 0 || !System.Enum.TryParse<SupplementAction>(pc.PropertyName, out var action))
			{
				return;
			}
			foreach (var item in pc)
			{
				Add(new EntityDefParentEntityDef(item).SupplementAction(action));
			}
			Properties.Remove(pc);
		}
	}
}
