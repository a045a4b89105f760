/*
 * Wraps a property collection holding one access-level entry with an enum Value, a text Label and
 * an IsEnable flag, each read and set through fluent accessors; the setters return the same
 * instance so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.accessLevel
{
    public class AccessLevelValue : Propertied
    {
        public static class Names
        {
            public const string AccessLevel = "AccessLevel";
            public const string Value = "Value";
            public const string Label = "Label";
            public const string IsEnable = "IsEnable";
        }

        /// <summary>
        /// Without a name, the property set is named "AccessLevel".
        /// </summary>
        public AccessLevelValue() : base("AccessLevel")
        {
        }

        public AccessLevelValue(string name) : base(name)
        {
        }

        public AccessLevelValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Returns None when no value is stored.
        /// </summary>
        public EntityAccessLevel Value()
        {
            return this.Properties.EnumOrDefault("Value", EntityAccessLevel.None);
        }

        public AccessLevelValue Value(EntityAccessLevel value)
        {
            this.Properties.Enum("Value", value);
            return this;
        }

        public string Label()
        {
            return this.Properties.String("Label");
        }

        public AccessLevelValue Label(string label)
        {
            this.Properties.String("Label", label);
            return this;
        }

        /// <summary>
        /// A missing flag reads as enabled, both through the default passed in and through the
        /// fallback on null.
        /// </summary>
        public bool IsEnable()
        {
            return this.Properties.BoolOrDefault("IsEnable", true) ?? true;
        }

        public AccessLevelValue IsEnable(bool value)
        {
            this.Properties.Enum("IsEnable", value);
            return this;
        }
    }
}
