/*
 * Describes a cost-summary field whose settings live in the inherited property collection under
 * fixed keys: two labels and a currency type. Each getter reads its key, each same-named setter
 * writes it and returns the field for chaining, and culturize rewrites both labels through the
 * supplied tokenizer.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CostSummary : Field<CostSummary>
    {
        private static class Names
        {
            public const string CostSummary = "CostSummary";
            public const string TotalLabel = "TotalLabel";
            public const string SaveToCalculateLabel = "SaveToCalculateLabel";
            public const string CurrencyType = "CurrencyType";
        }

        public override string Type => Names.CostSummary;

        public CostSummary() : base(Names.CostSummary) { }
        public CostSummary(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string TotalLabel() => Properties.String(Names.TotalLabel);
        public CostSummary TotalLabel(string label)
        {
            Properties.String(Names.TotalLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string SaveToCalculateLabel() => Properties.String(Names.SaveToCalculateLabel);
        public CostSummary SaveToCalculateLabel(string label)
        {
            Properties.String(Names.SaveToCalculateLabel, label);
            return this;
        }

        /// <summary>
        /// Falls back to CurrencyType.Document when no value is stored under the key; the setter
        /// writes the enum back under the same key.
        /// </summary>
        [Bindable(true)]
        public CurrencyType CurrencyType() => Properties.EnumOrDefault<CurrencyType>(Names.CurrencyType, definition.visual.CurrencyType.Document);
        public CostSummary CurrencyType(CurrencyType selectionType)
        {
            Properties.Enum(Names.CurrencyType, selectionType);
            return this;
        }

        /// <summary>
        /// Runs the base pass first, then reads each label, tokenizes it and writes the result back
        /// under the same key.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            TotalLabel(tokenizer(TotalLabel()));
            SaveToCalculateLabel(tokenizer(SaveToCalculateLabel()));
        }
    }
}
