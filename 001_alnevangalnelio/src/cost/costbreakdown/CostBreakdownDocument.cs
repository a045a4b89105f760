/*
 * Names one entity definition that feeds a cost breakdown, together with a display label, and
 * stores both as properties under the keys in Names.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.cost.costbreakdown
{
    [Bindable(true)]
    public class CostBreakdownDocument : Propertied
    {
        public static class Names
        {
            public const String Document = "Document";
            public const String EntityDefName = "EntityDefName";
            public const String Label = "Label";
        }
        [Bindable(true)]
        [EntityDefEditor(true,true)]
        public string EntityDefName() { return Properties.String("EntityDefName"); }
        public CostBreakdownDocument EntityDefName(String entityDefName) { Properties.String("EntityDefName", entityDefName); return this; }

        [Bindable(true)]
        [LabelEditor]
        public string Label() { return Properties.String("Label"); }
        public CostBreakdownDocument Label(String label) { Properties.String("Label", label); return this; }
        /// <summary>
        /// The parameterless form uses the name Document, the string form takes a chosen name, and
        /// the third form wraps properties that are already loaded.
        /// </summary>
        public CostBreakdownDocument() : base("Document") { }
        public CostBreakdownDocument(String name) : base(name) { }
        public CostBreakdownDocument(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
