/*
 * Two forms of a named entity-data source. One is a plain class with settable properties. The
 * other is property-backed: it keeps the name under "Name" and the entity data through the
 * EntityDatas helper, which takes two keys for its stored forms.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.bindingSource
{
    public class BindingSource
    {
        public string Name { get; set; }
        public EntityData EntityData { get; set; }

        public BindingSource() { }
        public BindingSource(string name, EntityData entityData)
        {
            Name = name;
            EntityData = entityData;
        }
    }

    public class PropertiedBindingSource : Propertied
    {
        public PropertiedBindingSource() : base("PropertiedBindingSource") { }
        public PropertiedBindingSource(PropertyCollection properties) : base(properties) { }

        public string Name() => Properties.String("Name");
        public PropertiedBindingSource Name(string Name)
        {
            Properties.String("Name", Name);
            return this;
        }

        public EntityData EntityData()
        {
            // The entity data is stored as a sequence, so the getter takes the first element and
            // yields the default when nothing was stored.
            return Properties.EntityDatas("EntityData_Strings", "EntityData_Pack").FirstOrDefault();
        }
        public PropertiedBindingSource EntityData(EntityData entityData)
        {
            Properties.EntityDatas("EntityData_Strings", "EntityData_Pack", new[] { entityData });
            return this;
        }
    }
}
