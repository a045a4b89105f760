/*
 * Polymorphic list of cost units: its factory reads each child node's name and builds the matching
 * unit class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.cost
{
    public class EntityDefCostCompositeUnits : PropertiedCollection<IEntityDefCostCompositeUnit>
    {
        #region Constructors

        /// <summary>
        /// The parameterless form uses the list name CompositeUnits.
        /// </summary>
        public EntityDefCostCompositeUnits() : base(Names.CompositeUnits, createCompositeUnit)
        {
        }

        public EntityDefCostCompositeUnits(PropertyCollection properties) : base(properties, createCompositeUnit)
        {
        }

        #endregion Constructors

        #region Private

        private static IEntityDefCostCompositeUnit createCompositeUnit(PropertyCollection properties)
        {
            // For example, a node named UnitSelect becomes an EntityDefCostCompositeUnitSelect;
            // any name other than Unit, UnitSelect or UnitQuantity falls through and yields null.
            switch (properties.PropertyName)
            {
                case EntityDefCostCompositeUnit.Names.Unit:
                    return new EntityDefCostCompositeUnit(properties);

                case EntityDefCostCompositeUnitSelect.Names.UnitSelect:
                    return new EntityDefCostCompositeUnitSelect(properties);

                case EntityDefCostCompositeUnitQuantity.Names.UnitQuantity:
                    return new EntityDefCostCompositeUnitQuantity(properties);
            }
            return null;
        }

        private static class Names
        {
            public const string CompositeUnits = "CompositeUnits";
        }

        #endregion Private
    }
}
