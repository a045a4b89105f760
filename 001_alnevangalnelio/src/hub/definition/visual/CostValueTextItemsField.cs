using System;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Item-list form of CostValueText. It shares the "CostValueText" type name but has no data
    /// type or currency type setting.
    /// </summary>
    [Bindable(true)]
    public class CostValueTextItemsField : ItemsField<CostValueTextItemsField>
    {
        /// <summary>
        /// WidthInCharacters denotes the number of significant figures to the left of the decimal
        /// </summary>
        [Bindable(true)]
        public int? WidthInCharacters()
        {
            return Properties.IntOrDefault("WidthInCharacters");
        }

        /// <summary>
        /// The number of significant values to the left of the decimal
        /// </summary>
        public CostValueTextItemsField WidthInCharacters(int widthInCharacters)
        {
            // Unlike CostValueText, this setter takes a non-null int, so a stored width can't be
            // cleared through it.
            Properties.Int("WidthInCharacters", widthInCharacters);
            return this;
        }

        /// <summary>
        /// The "save" label can be used to show the "in-flight" value under the field when it has
        /// elected to calculate upon save.  It is cleared after the save has occurred.
        /// </summary>
        [Bindable(true)]
        [LabelEditor]
        public string SaveToCalculateLabel()
        {
            // No default label here, so this returns null when nothing has been set.
            return Properties.String("SaveToCalculateLabel");
        }

        public CostValueTextItemsField SaveToCalculateLabel(string label)
        {
            Properties.String("SaveToCalculateLabel", label);
            return this;
        }

        /// <summary>
        /// If there is a CalculateOnSave evaluation, SuppressSaveCheck determines whether that value
        /// should be checked for, or suppressed.  This allows for reduced communication in a chain
        /// of evaluators where the CalculateOnSave only needs to surface at the last evaluator.
        /// </summary>
        [Bindable(true)]
        public bool SuppressSaveCheck()
        {
            return Properties.BoolOrDefault("SuppressSaveCheck", false) ?? false;
        }

        public CostValueTextItemsField SuppressSaveCheck(bool suppressSaveCheck)
        {
            Properties.Bool("SuppressSaveCheck", suppressSaveCheck);
            return this;
        }

        public CostValueTextItemsField() : base("CostValueText") { }
        public CostValueTextItemsField(PropertyCollection properties) : base(properties) { }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            // When no label is stored, null is passed to the tokenizer, and whatever it returns
            // for null is stored.
            SaveToCalculateLabel(tokenizer(SaveToCalculateLabel()));
        }

        private static class Names
        {
            public const string CostValueText = "CostValueText";
        }
    }
}
