/*
 * Holds the settings for a "SetCostStatus" action in a property collection, with the status name,
 * the status path, the status entity type and a copy-cost-units flag. Each setting has a getter
 * that reads it by its key in `Names`. Each setting also has a same-named setter that writes it
 * and returns the directive, so calls can be chained.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.entityflow
{
    [Bindable(true)]
    public class SetCostStatusActionDirective : EntityFlowActionPathedDirective
    {
        /// <summary>
        /// A new directive passes its action name to the base, while the second constructor wraps
        /// an existing property collection as it stands.
        /// </summary>
        public SetCostStatusActionDirective() : base(Names.SetCostStatus) { }

        public SetCostStatusActionDirective(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string StatusName()
        {
            return Properties.String(Names.StatusName);
        }

        public SetCostStatusActionDirective StatusName(string statusName)
        {
            Properties.String(Names.StatusName, statusName);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string StatusPath()
        {
            return Properties.String(Names.StatusPath);
        }

        public SetCostStatusActionDirective StatusPath(string statusPath)
        {
            Properties.String(Names.StatusPath, statusPath);
            return this;
        }

        [Bindable(true)]
        public EntityType StatusEntityType()
        {
            // When no entity type has been stored, this falls back to `EntityType.Document`.
            return Properties.EnumOrDefault<EntityType>(Names.StatusEntityType, EntityType.Document);
        }

        public SetCostStatusActionDirective StatusEntityType(EntityType entityType)
        {
            Properties.Enum<EntityType>(Names.StatusEntityType, entityType);
            return this;
        }

        [Bindable(true)]
        public bool CopyCostUnits()
        {
            // An unset flag reads as false.
            return (bool)Properties.BoolOrDefault(Names.CopyCostUnits, false);
        }
        public SetCostStatusActionDirective CopyCostUnits(bool copyCostUnits)
        {
            Properties.Bool(Names.CopyCostUnits, copyCostUnits);
            return this;
        }

        /// <summary>
        /// Keys under which each setting is stored in the property collection; renaming one changes
        /// which stored value a getter finds.
        /// </summary>
        static class Names
        {
            public const string SetCostStatus = "SetCostStatus";
            public const string StatusPath = "StatusPath";
            public const string StatusEntityType = "StatusEntityType";
            public const string StatusName = "StatusName";
            public const string CopyCostUnits = "CopyCostUnits";

        }
    }

}
