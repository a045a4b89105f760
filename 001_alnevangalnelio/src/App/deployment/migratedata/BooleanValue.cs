/*
 * Holds a boolean value for a target path: To holds the path and Value the value, both kept as
 * strings in the property collection, with setters returning this for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class BooleanValue: Value
    {
        #region Construction/Destruction
        /// <summary>
        /// Boolean is the property name for a new instance; Value and To are the keys the accessors
        /// read and write.
        /// </summary>
        internal class Names
        {
            public const string Boolean = "Boolean";
            public const string Value = "Value";
            public const string To = "To";
        }

        [Bindable(true)]
        [PathEditor]
        public string To()
        {
            return Properties.String(Names.To);
        }
        public BooleanValue To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }
        [Bindable(true)]
        public string Value()
        {
            // The value stays a string here; nothing in this class parses it as a boolean.
            return Properties.String(Names.Value);
        }
        public BooleanValue Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        public BooleanValue():
            base(Names.Boolean)
        {

        }
        public BooleanValue(PropertyCollection properties):
            base(properties)
        {
        }
        #endregion
    }
}
