/*
 * Entity-based condition for a data filter, stored as the EntityDef string, an IsOneToOne flag, a
 * Values string and one of eight comparisons. Nothing here parses Values, so its format is set by
 * the code that writes and reads it. FilterValue.Create rebuilds this class from the class name
 * the parameterless constructor passes.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class EntityFilterValue : FilterValue
    {
        public EntityFilterValue() : base(nameof(EntityFilterValue))
        {
        }

        public EntityFilterValue(PropertyCollection properties) : base(properties)
        {
        }

        public string EntityDef() => Properties.String("EntityDef");

        public EntityFilterValue EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);

            return this;
        }

        /// <summary>
        /// IsOneToOne defaults to false when unset, and Comparison below to Equals.
        /// </summary>
        public bool IsOneToOne() => Properties.BoolOrDefault("IsOneToOne", false).Value;

        public EntityFilterValue IsOneToOne(bool isOneToOne)
        {
            Properties.Bool("IsOneToOne", isOneToOne);

            return this;
        }

        public EntityFilterComparison Comparison() => Properties.EnumOrDefault("Comparison", EntityFilterComparison.Equals);

        public EntityFilterValue Comparison(EntityFilterComparison comparison)
        {
            Properties.Enum("Comparison", comparison);

            return this;
        }

        /// <summary>
        /// Values is one string even for the IsInList and IsNotInList tests.
        /// </summary>
        public string Values() => Properties.String("Values");

        public EntityFilterValue Values(string values)
        {
            Properties.String("Values", values);

            return this;
        }

        /// <summary>
        /// Unlike the numeric and date comparisons, 2 to 5 here are list and contains tests, so the
        /// same number means different tests across filter value classes; only 0, 1, 6 and 7 agree.
        /// </summary>
        public enum EntityFilterComparison
        {
            [Description("Equals")]
                Equals, // 0 - !!IMPORTANT!!: Do NOT change the order of these items without updating codes that depend on it
            [Description("Not Equals")]
                NotEquals, // 1
            [Description("Is In List")]
                IsInList, // 2
            [Description("Is Not In List")]
                IsNotInList, // 3
            [Description("Contains")]
                Contains, // 4
            [Description("Not Contains")]
                NotContains, // 5
            [Description("Is Empty")]
                IsEmpty, // 6
            [Description("Is Not Empty")]
                IsNotEmpty, // 7
        }
    }
}
