/*
 * Represents a cost breakdown row of the Code type. It keeps the row's id, activity code, item key
 * and summary flag in the inherited property collection, under the keys listed in Names. Each
 * setter returns the row itself, so calls can be chained. RowType reports Types.Code, which lets
 * code that handles rows generically tell this kind apart.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.costbreakdown
{
    public class CostBreakdownCodeRow : CostBreakdownRow
    {
        public static class Names
        {
            public const String Code = "Code";
            public const String Id = "Id";
            public const String ActivityCode = "ActivityCode";
            public const String IsSummary = "IsSummary";
            public const string ItemKey = "ItemKey";
        }
        public Int64 Id() { return Properties.Long("Id"); }
        public CostBreakdownCodeRow Id(Int64 id) { Properties.Long("Id", id); return this; }
        public String ActivityCode() { return Properties.String("ActivityCode"); }
        public CostBreakdownCodeRow ActivityCode(String activityCode) { Properties.String("ActivityCode", activityCode); return this; }
        public String ItemKey() { return Properties.String("ItemKey"); }
        public CostBreakdownCodeRow ItemKey(String itemKey) { Properties.String("ItemKey", itemKey); return this; }
        /// <summary>
        /// A row whose IsSummary key was never stored reads as false.
        /// </summary>
        public Boolean IsSummary() { return Properties.BoolOrDefault("IsSummary", false).GetValueOrDefault(); }
        public CostBreakdownCodeRow IsSummary(Boolean isSummary) { Properties.Bool("IsSummary", isSummary); return this; }

        /// <summary>
        /// The parameterless form starts a fresh row named Code; the other form wraps a property
        /// collection that already exists, for example one read back from storage.
        /// </summary>
        public CostBreakdownCodeRow() : base("Code") { }
        public CostBreakdownCodeRow(PropertyCollection properties) : base(properties) { }

        public override Types RowType() { return Types.Code; }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
