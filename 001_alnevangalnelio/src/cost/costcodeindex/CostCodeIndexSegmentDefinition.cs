/*
 * Describes one level of a cost code. It covers the label and description, whether the segment is
 * free text or a static list, and how it appears in the assembled code through DisplayInCode,
 * Prefix and Suffix. It also holds the numeric and length limits used when a value is validated.
 * Values live in the inherited property collection. FromEntityData copies them from entity data,
 * and CompareTo orders definitions by Level so a list can be sorted into segment order. The
 * collection class at the end builds its items through Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.costcodeindex
{
    public class CostCodeIndexSegmentDefinition : Propertied, IComparable<CostCodeIndexSegmentDefinition>
    {
        public CostCodeIndexSegmentDefinition() : base("CostCodeIndexSegmentDefinition") { }
        public CostCodeIndexSegmentDefinition(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Reads 0 when Level is unset, while FromEntityData writes 1 when the entity data has no
        /// Level.
        /// </summary>
        public int Level() { return Properties.IntOrDefault("Level",0).Value; }
        public CostCodeIndexSegmentDefinition Level(Int32 level) { Properties.Int("Level", level); return this; }
        public string Label() { return Properties.String("Label"); }
        public CostCodeIndexSegmentDefinition Label(String label) { Properties.String("Label", label); return this; }
        public string Description() { return Properties.String("Description"); }
        public CostCodeIndexSegmentDefinition Description(String description) { Properties.String("Description", description); return this; }
        /// <summary>
        /// An unset segment type reads as Text, so only an explicitly stored StaticList switches
        /// validation to list membership.
        /// </summary>
        public CostCodeIndexSegmentType SegmentType() { return Properties.EnumOrDefault("SegmentType", CostCodeIndexSegmentType.Text); }
        public CostCodeIndexSegmentDefinition SegmentType(CostCodeIndexSegmentType segmentType) { Properties.Enum("SegmentType", segmentType); return this; }
        /// <summary>
        /// DisplayInCode and IsNumericOnly read false when unset.
        /// </summary>
        public bool DisplayInCode() { return Properties.BoolOrDefault("DisplayInCode", false).Value; }
        public CostCodeIndexSegmentDefinition DisplayInCode(bool displayInCode) { Properties.Bool("DisplayInCode", displayInCode); return this; }
        public bool IsNumericOnly() { return Properties.BoolOrDefault("IsNumericOnly", false).Value; }
        public CostCodeIndexSegmentDefinition IsNumericOnly(bool isNumericOnly) { Properties.Bool("IsNumericOnly", isNumericOnly); return this; }
        /// <summary>
        /// MinLength and MaxLength read 0 when unset.
        /// </summary>
        public int MinLength() { return Properties.IntOrDefault("MinLength", 0).Value; }
        public CostCodeIndexSegmentDefinition MinLength(int minLength) { Properties.Int("MinLength", minLength); return this; }
        public int MaxLength() { return Properties.IntOrDefault("MaxLength", 0).Value; }
        public CostCodeIndexSegmentDefinition MaxLength(int maxLength) { Properties.Int("MaxLength", maxLength); return this; }
        public string Prefix() { return Properties.String("Prefix"); }
        public CostCodeIndexSegmentDefinition Prefix(String prefix) { Properties.String("Prefix", prefix); return this; }
        public string Suffix() { return Properties.String("Suffix"); }
        public CostCodeIndexSegmentDefinition Suffix(String suffix) { Properties.String("Suffix", suffix); return this; }
        public string StaticListSource() { return Properties.String("StaticListSource"); }
        public CostCodeIndexSegmentDefinition StaticListSource(String staticListSource) { Properties.String("StaticListSource", staticListSource); return this; }
        /// <summary>
        /// An unset cost type filter reads as All.
        /// </summary>
        public CostTypeFilter CostTypeFilter() { return Properties.EnumOrDefault("CostTypeFilter", alnevan.galnelio.cost.costcodeindex.CostTypeFilter.All); }
        public CostCodeIndexSegmentDefinition CostTypeFilter(CostTypeFilter costTypeFilter) { Properties.Enum("CostTypeFilter", costTypeFilter); return this; }

        /// <summary>
        /// The source is split on commas. A single value such as "A" gives a list holding that
        /// value. Items are not trimmed, so "A, B" holds "
        /// B".
        /// </summary>
        public List<string> StaticListContent()
        {
            var staticlistsource = Properties.String("StaticListSource");
            if (!String.IsNullOrEmpty(staticlistsource))
            {
                return staticlistsource
                    .Split(',')
                    .ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// When the text is missing or is not a member name, Enum.TryParse leaves the enum at its
        /// zero value. An unreadable SegmentType or CostTypeFilter therefore becomes that zero
        /// value rather than causing a failure. The integer fields are cast from the entity's
        /// integer values to int.
        /// </summary>
        public static CostCodeIndexSegmentDefinition FromEntityData(EntityData entityData)
        {
            CostCodeIndexSegmentType segmentType;
            Enum.TryParse(entityData.String("SegmentType"), out segmentType);
            CostTypeFilter costTypeFilter;
            Enum.TryParse(entityData.String("CostTypeFilter"), out costTypeFilter);
            return new CostCodeIndexSegmentDefinition()
                .Level((int)entityData.IntegerOrDefault("Level", 1))
                .Label(entityData.String("Label"))
                .Description(entityData.String("Description"))
                .SegmentType(segmentType)
                .DisplayInCode(entityData.BooleanOrDefault("DisplayInCode", false))
                .IsNumericOnly(entityData.BooleanOrDefault("IsNumericOnly", false))
                .MinLength((int)entityData.IntegerOrDefault("MinLength", 0))
                .MaxLength((int)entityData.IntegerOrDefault("MaxLength", 0))
                .Prefix(entityData.String("Prefix"))
                .Suffix(entityData.String("Suffix"))
                .StaticListSource(entityData.String("StaticListSource"))
                .CostTypeFilter(costTypeFilter);
        }

        /// <summary>
        /// A factory with the shape the collection class needs to wrap each stored item.
        /// </summary>
        public static CostCodeIndexSegmentDefinition Create(PropertyCollection properties)
        {
            return new CostCodeIndexSegmentDefinition(properties);
        }

        /// <summary>
        /// Orders by Level, ascending. Any definition sorts after null, and equal levels compare as
        /// equal.
        /// </summary>
        public int CompareTo(CostCodeIndexSegmentDefinition other)
        {
            return (other == null) ? 1 : this.Level().CompareTo(other.Level());
        }
    }    

    /// <summary>
    /// A stored collection of segment definitions. Each item is built from its property collection
    /// through CostCodeIndexSegmentDefinition.Create.
    /// </summary>
    public class CostCodeIndexSegmentDefinitionCollection : PropertiedCollection<CostCodeIndexSegmentDefinition>
    {
        public CostCodeIndexSegmentDefinitionCollection(String collectionName) : base(collectionName, CostCodeIndexSegmentDefinition.Create) { }
        public CostCodeIndexSegmentDefinitionCollection(PropertyCollection properties) : base(properties, CostCodeIndexSegmentDefinition.Create) { }
    }
}
