/*
 * Configures how cost units are entered, using an entry type, an item-entry flag and a default
 * path string, all kept in the inherited property collection. The attribute name is set to
 * "CostUnitEntryType" on every construction, replacing any stored value. The loading constructor
 * keeps a stored path.
 */
#region Using Directives

using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

#endregion

namespace alnevan.galnelio.cost.feature.configuration
{
    [Bindable(true)]
    public class CostUnitEntryTypeSetting : CostConfigurationSetting<CostUnitEntryType>
    {
        public static class Names
        {
            public const string CostUnit = "CostUnit";
            public const string AttributeName = "CostUnitEntryType";
            public const string DefaultAllowItemCostUnitEntryPath = "AllowItemCostUnitEntry";
        }


        /// <summary>
        /// Both constructors write the fixed attribute name; the loading one sets the default path
        /// only when no stored value exists.
        /// </summary>
        public CostUnitEntryTypeSetting() : base(Names.CostUnit)
        {
            AttributeName(Names.AttributeName);
            DefaultAllowItemCostUnitEntryPath(Names.DefaultAllowItemCostUnitEntryPath);
        }

        public CostUnitEntryTypeSetting(PropertyCollection properties)
                : base(properties)
        {
            AttributeName(Names.AttributeName);
            if (null == DefaultAllowItemCostUnitEntryPath()) DefaultAllowItemCostUnitEntryPath(Names.DefaultAllowItemCostUnitEntryPath);
        }

        /// <summary>
        /// An unset entry type reads as CostUnitEntryType.None. The setter returns the base type,
        /// so a chain after it needs a cast to reach AllowItemEntry or the path setter.
        /// </summary>
        [Bindable(true)]
        public override CostUnitEntryType EntryType()
        {
            return Properties.EnumOrDefault<CostUnitEntryType>("EntryType", CostUnitEntryType.None);
        }

        public override CostConfigurationSetting<CostUnitEntryType> EntryType(CostUnitEntryType entryType)
        {
            Properties.Enum("EntryType", entryType);
            return this;
        }

        /// <summary>
        /// Defaults to false when unset.
        /// </summary>
        public bool AllowItemEntry()
        {
            return Properties.BoolOrDefault("AllowItemEntry", false).Value;
        }

        public CostUnitEntryTypeSetting AllowItemEntry(bool allowItemEntry)
        {
            Properties.Bool("AllowItemEntry", allowItemEntry);
            return this;
        }

        /// <summary>
        /// Both constructors leave this path non-null. A loaded non-null value, even an empty one,
        /// is kept rather than replaced.
        /// </summary>
        public string DefaultAllowItemCostUnitEntryPath()
        {
            return Properties.String("DefaultAllowItemCostUnitEntryPath");
        }
        
        public CostUnitEntryTypeSetting DefaultAllowItemCostUnitEntryPath(string path)
        {
            Properties.String("DefaultAllowItemCostUnitEntryPath", path);
            return this;
        }
    }
}
