/*
 * Typed list of EntityDefCost entries whose constructors hand the base class a factory, so each
 * child property node is wrapped as an EntityDefCost.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.cost
{
    public class EntityDefCostCollection : PropertiedCollection<EntityDefCost>
    {
        #region Constructors

        public EntityDefCostCollection(string name) : base(name, createEntityDefCost)
        {
        }

        public EntityDefCostCollection(PropertyCollection properties) : base(properties, createEntityDefCost)
        {
        }

        #endregion Constructors

        #region Private

        /// <summary>
        /// Factory passed to the base constructors; it wraps the given child node without copying
        /// it.
        /// </summary>
        private static EntityDefCost createEntityDefCost(PropertyCollection properties)
        {
            return new EntityDefCost(properties);
        }

        #endregion Private
    }
}
