/*
 * A DirectiveSet subclass that passes "Add" to its base constructor and exposes nested directive
 * sets as an ordered collection. That collection is built over this object's own Properties bag.
 */
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.App.supplement
{
	public class AddDirectiveSet : DirectiveSet
	{
		/// <summary>
		/// Assigned only in onPropertiesSet, so DirectiveSets() returns null until that hook has
		/// run.
		/// </summary>
		PropertiedCollection<alnevan.galnelio.hub.definition.directive.DirectiveSet> _directiveSets;

		public IOrdered<alnevan.galnelio.hub.definition.directive.DirectiveSet> DirectiveSets()
		{
			return _directiveSets;
		}

		public AddDirectiveSet() : base( "Add" )
		{
		}

		public AddDirectiveSet(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			_directiveSets = new PropertiedCollection<alnevan.galnelio.hub.definition.directive.DirectiveSet>(Properties);
		}
	}
}
