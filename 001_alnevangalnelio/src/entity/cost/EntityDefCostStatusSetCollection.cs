/*
 * Ordered list of status sets; the name-based constructor passes EntityDefCostStatusSet.Create so
 * that child nodes are wrapped as status sets.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.cost
{
    public class EntityDefCostStatusSetCollection : PropertiedCollection<EntityDefCostStatusSet>
    {
        #region Constructors

        public EntityDefCostStatusSetCollection(string name) : base(name, EntityDefCostStatusSet.Create)
        {
        }

        public EntityDefCostStatusSetCollection(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors
    }
}
