/*
 * Condition of type "Variable" that names a variable and a path, both kept as strings in the
 * Properties bag under keys from the nested Names class; the setters return this for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    [IsCollection()]
    public class VariableCondition : TypeCondition<VariableCondition>
    {
        #region Properties
        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public VariableCondition Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        [PathEditor()]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public VariableCondition Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
        #endregion Properties

        #region Construction
        /// <summary>
        /// Passes "Variable" as the condition type name to the generic TypeCondition base.
        /// </summary>
        public VariableCondition() : base("Variable") { }

        public VariableCondition(PropertyCollection properties) : base(properties) { }
        #endregion Construction

        /// <summary>
        /// Single home for the property keys, so getter and setter read and write the same names.
        /// </summary>
        private static class Names
        {
            public static readonly string Name = "Name";
            public static readonly string Path = "Path";
        }
    }
}
