/*
 * Names one entity definition as a cost status set, stored under the key EntityDef in a node named
 * StatusSet; EntityDefCost keeps these in an ordered list.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.entity.cost
{
    [Bindable(true)]
    public class EntityDefCostStatusSet : Propertied
    {
        public EntityDefCostStatusSet() : base(Names.EntityDefCostStatusSet)
        {
        }

        public EntityDefCostStatusSet(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            // The key is a literal shared with the setter below, so both must keep the same
            // spelling.
            return Properties.String("EntityDef");
        }

        public EntityDefCostStatusSet EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        #region Static Members

        /// <summary>
        /// Static factory in the delegate form the collection constructor expects; it wraps an
        /// existing node.
        /// </summary>
        public static EntityDefCostStatusSet Create(PropertyCollection properties)
        {
            return new EntityDefCostStatusSet(properties);
        }

        #endregion Static Members

        #region Names

        public static class Names
        {
            public const string EntityDefCostStatusSet = "StatusSet";
        }

        #endregion Names
    }
}
