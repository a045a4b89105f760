/*
 * Name and value pair for one variable, both stored as strings in a property bag whose type name
 * is "VariableInfo"; VariableContext.Dump returns a sequence of these. Setters return this for
 * chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class VariableInfo : Propertied
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public VariableInfo Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public VariableInfo Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }
        #region Construction
        /// <summary>
        /// Uses the Names.VariableInfo constant as the bag's type name.
        /// </summary>
        public VariableInfo() : base(Names.VariableInfo) { }

        public VariableInfo(PropertyCollection properties) : base(properties) { }
        #endregion Construction

        private static class Names
        {
            public static readonly string VariableInfo = "VariableInfo";
            public static readonly string Name = "Name";
            public static readonly string Value = "Value";
        }
    }
}
