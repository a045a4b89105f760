/*
 * Typed collection of EntitySetContainer items. It is either created new under a name or wrapped
 * around existing properties, and EntitySetContainer.Create builds each item.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class EntitySetContainerCollection : PropertiedCollection<EntitySetContainer>
    {
        public EntitySetContainerCollection(string name)
            : base(name, EntitySetContainer.Create) { }
        public EntitySetContainerCollection(PropertyCollection properties)
            : base(properties, EntitySetContainer.Create) { }
    }
}
