/*
 * Holds a parent definition's name and a flag for suppressing inherited searches, with a copy
 * constructor that takes both from another instance. ParentEntityDefPropertied declares its
 * settings through attributes on a partial class: a name, a boolean flag, a SupplementAction
 * defaulting to None and an UpdateMode defaulting to Default. The IBuild preparation step does
 * nothing.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.generators;
using alnevan.galnelio.app.supplement;

namespace alnevan.galnelio.entity
{
	public class ParentEntityDef
	{
		public string Name { get; set; }
		public bool SuppressInheritedSearches { get; set; }

		public ParentEntityDef()
		{
		}
		public ParentEntityDef(ParentEntityDef other)
		{
			Name = other.Name;
			SuppressInheritedSearches = other.SuppressInheritedSearches;
		}
	}

	[StringProperty("Name", PropertyName = "Name")]
	[BoolProperty("SupressInheritedSearches", PropertyName = "SupressInheritedSearches")]
	[PropertyAttribute<SupplementAction>("SupplementAction", GetDefaultExpression = "SupplementAction.None")]
	[PropertyAttribute<UpdateMode>("Mode", GetDefaultExpression = "UpdateMode.Default")]
	public partial class ParentEntityDefPropertied : alnevan.galnelio.property.Propertied, IBuild
	{
		public ParentEntityDefPropertied()
			: base("ParentEntityDefPropertied") { }

		public ParentEntityDefPropertied(PropertyCollection properties)
			: base(properties) { }

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
		}

		// Every setting here is a single value, so there is no list collection to create before building.
		void IBuild.Prepare()
		{
		}
	}
}
