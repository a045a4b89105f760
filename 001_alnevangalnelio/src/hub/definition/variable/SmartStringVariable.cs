/*
 * Defines a "SmartString" variable whose only member of its own is a re-declared Value, which uses
 * the same "Value" key as Variable.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class SmartStringVariable : Variable
    {
        public static class Names
        {
            public const string SmartString = "SmartString";
        }

        public SmartStringVariable() : base(Names.SmartString)
        {

        }

        public SmartStringVariable(string name) : base(name)
        {

        }

        public SmartStringVariable(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// These hide Variable.Value without the `new` keyword. The setter returns
        /// SmartStringVariable, while calls through a Variable reference reach the base members,
        /// which read and write the same key.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public string Value()=> Properties.String("Value");

        public SmartStringVariable Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }
    }
}
