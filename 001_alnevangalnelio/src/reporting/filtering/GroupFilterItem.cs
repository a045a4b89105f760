/*
 * Filter tree node whose children are combined by Type, AllOf or AnyOf, defaulting to AllOf when
 * unset. The protected name constructor lets Filter reuse this node under its own class name.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public class GroupFilterItem : FilterItem
    {
        public GroupFilterItem() : base(nameof(GroupFilterItem))
        {
        }

        public GroupFilterItem(PropertyCollection properties) : base(properties)
        {
        }

        protected GroupFilterItem(string name) : base(name)
        {
        }

        public GroupFilterType Type() => Properties.EnumOrDefault("Type", GroupFilterType.AllOf);

        public GroupFilterItem Type(GroupFilterType type)
        {
            Properties.Enum("Type", type);

            return this;
        }

        /// <summary>
        /// Each Description gives the readable label of its choice.
        /// </summary>
        public enum GroupFilterType
        {
            [Description("All of the following")]
                AllOf, // 0 -  !!IMPORTANT!!: Do NOT change the order of these items without updating codes that depend on it
            [Description("Any of the following")]
                AnyOf, // 1
        }
    }
}
