/*
 * Describes one segment of a work breakdown code: its length limits, ordinal position, prefix and
 * suffix, display flags and where its values come from. The constructor gives every instance a new
 * Entity with a fixed definition name and a SegmentType of "Text". The nested Names class keeps
 * the property names and the segment type strings.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.workbreakdown
{
  public  class WorkBreakdownSegmentDefinition
    {
        public long Id { get; set; }

        public Entity Entity { get; set; }

        public string Description { get; set; }

        public bool DisplayInCode { get; set; }

        public bool IsNumericOnly { get; set; }
        public string Label { get; set; }

        public long MaxLength { get; set; }

        public long MinLength { get; set; }

        public long OrdinalNumber { get; set; }

        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public string SegmentType { get; set; }

        public string EntitySource { get; set; }

        public string StaticListSource { get; set; }


        /// <summary>
        /// SegmentType defaults to Names.SegmentTypeText, "Text"; EntitySource and StaticListSource
        /// stay null until set.
        /// </summary>
        public WorkBreakdownSegmentDefinition() 
        {
            Entity = new Entity("alnevan_WorkBreakdown.SegmentDefinition");
            SegmentType = Names.SegmentTypeText;
        }

        /// <summary>
        /// The nameof constants equal their own identifiers, for example MaxLength is "MaxLength";
        /// the SegmentType constants are literal strings instead, not tied to any member name.
        /// </summary>
        public static class Names
        {
            public const string SegmentDefinitions = nameof(SegmentDefinitions);
            public const string SegmentDefinition = nameof(SegmentDefinition);
            public const string Description = nameof(Description);
            public const string DisplayInCode = nameof(DisplayInCode);
            public const string IsNumericOnly = nameof(IsNumericOnly);
            public const string Label = nameof(Label);
            public const string MaxLength = nameof(MaxLength);
            public const string MinLength = nameof(MinLength);
            public const string OrdinalNumber = nameof(OrdinalNumber);
            public const string Prefix = nameof(Prefix);
            public const string Suffix = nameof(Suffix);
            public const string SegmentType = nameof(SegmentType);
            public const string EntitySource = nameof(EntitySource);
            public const string StaticListSource = nameof(StaticListSource);
            public const string SegmentTypeText = "Text";
            public const string SegmentTypeEntity = "Entity";
            public const string SegmentTypeStaticList = "StaticList";
            public const string SegmentTypeEntity_DataSource = "EntityDataSource";
            public const string SegmentTypeEntity_EntityDef = "EntityDef";
            public const string SegmentTypeLookupListName = "alnevan_WorkBreakdown.SegmentType";
        }
    }
}
