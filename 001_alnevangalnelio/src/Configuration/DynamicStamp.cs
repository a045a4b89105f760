/*
 * Wraps a property collection named DynamicStamp that holds two string values, Attributes and
 * EntityDefs. Each value is read by a parameterless method and written by an overload that returns
 * this for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{
    public class DynamicStamp : Propertied
    {
        #region " Constructors "
        public DynamicStamp() : base(Names.DynamicStamp) {}
        public DynamicStamp(PropertyCollection properties) : base(properties) {}
        #endregion

        #region " Accessors "

        public string Attributes()
        {
            return Properties.String(Names.Attributes);
        }

        /// <summary>
        /// The argument named operation is stored as the Attributes value. The EntityDefs setter
        /// below follows the same pattern.
        /// </summary>
        public DynamicStamp Attributes(string operation)
        {
            Properties.String(Names.Attributes, operation);
            return this;
        }

        public string EntityDefs()
        {
            return Properties.String(Names.EntityDefs);
        }

        public DynamicStamp EntityDefs(string operation)
        {
            Properties.String(Names.EntityDefs, operation);
            return this;
        }
        #endregion

        #region " Names "
        /// <summary>
        /// Because the class is protected, derived classes can use these same property keys.
        /// </summary>
        protected static class Names
        {

            public const string Attributes = "Attributes";
            public const string DynamicStamp = "DynamicStamp";
            public const string EntityDefs = "EntityDefs";
        }
        #endregion
    }
}
