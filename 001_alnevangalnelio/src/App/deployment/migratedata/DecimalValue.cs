/*
 * Holds a decimal value for a target path: To holds the path and Value the value, both kept as
 * strings, with setters returning this for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class DecimalValue: Value
    {
        #region Construction/Destruction
        /// <summary>
        /// Decimal names new instances, while Value and To are the keys; the value is not parsed as
        /// a number in this class.
        /// </summary>
        internal class Names
        {
            public const string Decimal = "Decimal";
            public const string Value = "Value";
            public const string To = "To";
        }

        [Bindable(true)]
        [PathEditor]
        public string To()
        {
            return Properties.String(Names.To);
        }
        public DecimalValue To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }
        [Bindable(true)]
        public string Value()
        {
            return Properties.String(Names.Value);
        }
        public DecimalValue Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Uses the Decimal property name, the same string CopyDecimal uses, but for a value rather
        /// than a copy.
        /// </summary>
        public DecimalValue():
            base(Names.Decimal)
        {

        }
        public DecimalValue(PropertyCollection properties):
            base(properties)
        {
        }
        #endregion
    }
}
