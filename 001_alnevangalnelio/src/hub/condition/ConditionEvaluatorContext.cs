using alnevan.galnelio.currency;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.formatter;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.condition {
    /// <summary>
    /// Settings and callbacks one condition evaluation reads; a single instance can be reused for
    /// many evaluations when only EntityData and RightSideEntityData change.
    /// </summary>
    public class ConditionEvaluatorContext {

        public EntityData EntityData { get; set; }
        public EntityData RightSideEntityData { get; set; }
        public AttributeFormatter AttributeFormatter { get; set; }
        public Dictionary<string, Flag> Flags { get; set; }
        /// <summary>
        /// Supplies the compared value for a type condition from outside the stored properties, so
        /// one rule can be checked against values that vary per call.
        /// </summary>
        public Func<TypeCondition, string> RightSideProvider { get; set; }
        public bool IgnoreCasing { get; set; }
        /// <summary>
        /// Given an ancestor description and the current record, returns the ancestor record that
        /// lineage-style checks evaluate against.
        /// </summary>
        public Func<AncestorInfo, EntityData, EntityData> AncestorResolver { get; set; }
        public Func<VisualCondition, string> ResolveVisualValue { get; set; }

        /// <summary>
        /// Used to provide an IEnumerable of long to NewCondition where the TypeDataBinding is visualization or dashboard
        /// Normally we would want to pass in a child entity creation date, or something to that effect that would be unique
        /// </summary>
        public IEnumerable<long> NewEntities { get; set; }

        /// <summary>
        /// We now rely heavily on the parsed expression context when calculating value and formatting. Here we can hang state that is 
        /// independent of the data being operated upon, so the context can be reused across rendering of many cells, ultimately a sheet
        /// </summary>
        public Func<IParsedExpressionContextAdapter> ParsedExpressionContextResolver { get; set; }

        /// <summary>
        /// EntityAttributeDataType of data used for associating custom symbol props with inner seg calc or facet calc.
        /// </summary>
        public EntityAttributeDataType ResolvedDataType { get; set; } = EntityAttributeDataType.Default;
    }
}
