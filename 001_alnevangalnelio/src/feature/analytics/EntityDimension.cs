/*
 * Dimension named "Entity" that adds an EntityDef string, edited through EntityDefEditor;
 * DimensionCollection uses the "Entity" name to recreate it.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class EntityDimension : Dimension
    {
        public EntityDimension() : base(Names.Entity) { }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef() => Properties.String(Names.EntityDef);
        /// <summary>
        /// Stores the value under the EntityDef key, separate from the Name value kept by the
        /// Dimension base.
        /// </summary>
        public EntityDimension EntityDef(string name)
        {
            Properties.String(Names.EntityDef, name);
            return this;
        }

        public EntityDimension(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string Entity = "Entity";
            public const string EntityDef = "EntityDef";
        }
    }
}
