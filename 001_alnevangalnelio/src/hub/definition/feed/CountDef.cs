/*
 * Defines the legacy Count feed, plus a converter that turns a CountDef into an AggregateDef
 * holding a single Count expression with the same condition, entity, include flags, label and
 * name; any other feed is returned unchanged.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.feed 
{
    public class CountDef : EntityFeedDef
    {
        #region Construction
        public CountDef()
            : base(Names.Count)
        { }

        public CountDef(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        private static class Names
        {
            public const string Count = nameof(Count);
        }
    }

    public static class EntityFeedDefConverter
    {
        public static EntityFeedDef Convert(EntityFeedDef feedDef)
        {
            if (feedDef is CountDef legacyCount)
            {
                var newDef = new AggregateDef().Expression(new expression.Count());
                // The condition is rebuilt from a clone of its properties, so the new definition
                // gets its own condition object. Condition comes first and Label and Name last
                // because each setter returns its own base type, and every later call in the chain
                // must exist on that type.
                newDef.Condition(legacyCount.Condition() != null ? hub.condition.ConditionFactory.CreateCondition(legacyCount.Condition().Properties.Clone()) : null)
                    .EntityDef(legacyCount.EntityDef())
                    .IncludePartitionChildren(legacyCount.IncludePartitionChildren())
                    .IncludeProcessors(legacyCount.IncludeProcessors())
                    .Label(legacyCount.Label())
                    .Name(legacyCount.Name());
                return newDef;
            }
            return feedDef;
        }
    }
}
