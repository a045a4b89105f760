/*
 * Import column for the CostStatus type that adds two settings on top of ImportColumn, both kept
 * in the column's PropertyCollection: the path of the status attribute and the entity type the
 * status belongs to.
 */
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import
{
	public class CostStatusColumn : ImportColumn
	{
		private const string _defaultStatusAttribute = "Status";

		[Bindable(true)]
		public string StatusPath()
		{
			// An unset StatusPath reads as "Status" without anything being written, so the getter
			// does not return null.
			return Properties.String("StatusPath") ?? _defaultStatusAttribute;
		}
		public CostStatusColumn StatusPath(string name)
		{
			Properties.String("StatusPath", name);
			return this;
		}
		
		[Bindable(true)]
        public EntityType StatusEntityType()
        {
            // Falls back to EntityType.Document when no entity type is stored.
            return Properties.EnumOrDefault<EntityType>(Names.StatusEntityType, EntityType.Document);
        }
        public CostStatusColumn StatusEntityType(EntityType entityType)
        {
            Properties.Enum(Names.StatusEntityType, entityType);
            return this;
        }
        public CostStatusColumn()
			: base(Names.CostStatus)
		{
		}

		public CostStatusColumn(PropertyCollection properties)
			: base(properties)
		{
		}

		public static new class Names 
		{
			public const string CostStatus = "CostStatus";
		    public const string StatusEntityType = "StatusEntityType";
        }
	}
}
