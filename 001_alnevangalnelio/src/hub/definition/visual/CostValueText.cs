using System;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Field for a cost amount whose settings are all kept as named entries in Properties, so an
    /// instance built from a PropertyCollection reads back the same values without any other state.
    /// </summary>
    [Bindable(true)]
    public class CostValueText : PathExpressionField<CostValueText>
    {
        /// <summary>
        /// Used when no label is stored; the bracketed token is replaced with localized text when
        /// culturize runs.
        /// </summary>
        private const string _defaultSaveToCalculateLabel = "[SaveToCalculate]";

        public override string Type
        {
            get
            {
                return "CostValueText";
            }
        }

        [Bindable(true)]
        public EntityAttributeDataType DataType()
        {
            // With no stored value, the data type is Currency.
            return Properties.EnumOrDefault("DataType", EntityAttributeDataType.Currency);
        }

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
        public CostValueText WidthInCharacters(int? widthInCharacters)
        {
            Properties.Int("WidthInCharacters", widthInCharacters);
            return this;
        }

        [Bindable(true)]
        public CurrencyType CurrencyType()
        {
            // With no stored value, the field follows the Document currency type.
            return Properties.EnumOrDefault("CurrencyType", alnevan.galnelio.hub.definition.visual.CurrencyType.Document);
        }

        public CostValueText CurrencyType(CurrencyType selectionType)
        {
            Properties.Enum("CurrencyType", selectionType);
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
            // Never returns null: a missing label falls back to the bracketed default token.
            return Properties.String("SaveToCalculateLabel") ?? _defaultSaveToCalculateLabel;
        }

        public CostValueText SaveToCalculateLabel(string label)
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
            // A missing entry counts as false, so the save check runs unless it is turned off
            // explicitly.
            return Properties.BoolOrDefault("SuppressSaveCheck", false) ?? false;
        }

        public CostValueText SuppressSaveCheck(bool suppressSaveCheck)
        {
            Properties.Bool("SuppressSaveCheck", suppressSaveCheck);
            return this;
        }

        public CostValueText() : base("CostValueText") { }
        public CostValueText(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// The label goes through the tokenizer after the base class has done its own work. Because
        /// the getter falls back to the default token, the default is localized too, and the result
        /// is then stored as an explicit value.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            SaveToCalculateLabel(tokenizer(SaveToCalculateLabel()));
        }

        private static class Names
        {
            public const string CostValueText = "CostValueText";
            public const string DataType = "DataType";
            public const string CurrencyType = "CurrencyType";
        }

    }
}
