/*
 * Holds one cost code index entry: a key, a full code, an item code and a level, which outside
 * code can read but not change. It also groups string constants in two nested classes. Names gives
 * the stored attribute names and the segment limits. Validations gives message keys, and each
 * key's text is the same as its constant name.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.data;

namespace alnevan.galnelio.cost.costcodeindex
{
    public class CostCodeIndex
    {
        public string FullCode { get; protected set; }
        public string ItemCode { get; protected set; }
        public string Key { get; protected set; }
        public int Level { get; protected set; }

        /// <summary>
        /// Stores the four values exactly as passed, with no checks. Null strings and any level,
        /// including zero or a negative number, are kept unchanged. The setters are protected, so
        /// only this class or a subclass can change the values afterwards.
        /// </summary>
        public CostCodeIndex(string key, string fullCode, string itemCode, int level)
        {
            this.Key = key;
            this.FullCode = fullCode;
            this.ItemCode = itemCode;
            this.Level = level;
        }
        #region Additional Classes

        public static class Names
        {
            public const string Key = "Key";
            public const string Level = "Level";
            /// <summary>
            /// The attribute name for FullCode is "Code", which is not the same as the property
            /// name.
            /// </summary>
            public const string FullCode = "Code";
            public const string ItemCode = "ItemCode";
            public const string Parent = "Parent";
            public const string Items = "Items";
            public const string CostTypeFilter = "CostTypeFilter";
            public const string SegmentAttribute = "Segment";
            /// <summary>
            /// As a .NET numeric format string, "D2" pads a value to at least two digits: 3 becomes
            /// "03" and 12 stays "12".
            /// </summary>
            public const string SegmentSequencePattern = "D2";
            public const int MaxSegments = 10;
            public const string CostCodeIndexBaseEntityDef = "alnevan_Cost.CostCodeIndexBase";
        }

        /// <summary>
        /// Each constant's value is identical to its identifier, so the key text matches the name
        /// used in code.
        /// </summary>
        public static class Validations
        {
            public const string CostCodeIndex_Validation_UnsupportedEntityDef =
                "CostCodeIndex_Validation_UnsupportedEntityDef";

            public const string CostCodeIndex_Validation_Numeric = "CostCodeIndex_Validation_Numeric";
            public const string CostCodeIndex_Validation_MinLength = "CostCodeIndex_Validation_MinLength";
            public const string CostCodeIndex_Validation_MaxLength = "CostCodeIndex_Validation_MaxLength";
            public const string CostCodeIndex_Validation_CodeExists = "CostCodeIndex_Validation_CodeExists";
            public const string CostCodeIndex_Validation_NoParentFound = "CostCodeIndex_Validation_NoParentFound";
            public const string CostCodeIndex_Validation_DeleteChildren = "CostCodeIndex_Validation_DeleteChildren";
            public const string CostCodeIndex_Validation_CodeStructure = "CostCodeIndex_Validation_CodeStructure";

            public const string CostCodeIndex_Validation_InvalidSegmentValue =
                "CostCodeIndex_Validation_InvalidSegmentValue";

            public const string CostCodeIndex_Validation_NoSegmentConfiguration =
                "CostCodeIndex_Validation_NoSegmentConfiguration";

            public const string CostCodeIndex_Validation_ErrorCaption = "CostCodeIndex_Validation_ErrorCaption";
        }
        #endregion
    }
}
