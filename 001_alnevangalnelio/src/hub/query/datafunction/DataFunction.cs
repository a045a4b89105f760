/*
 * Abstract base for query data functions. Each function is a Propertied object whose name is its
 * property collection's name and whose attribute name is stored under AttributeName. The result
 * type defaults to Decimal, and Parameters returns null unless a subclass overrides it.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.datafunction
{
    public abstract class DataFunction : Propertied
    {
        public virtual string Name() { return Properties.PropertyName; }
        public virtual AttributeType AttributeType() { return entity.AttributeType.Decimal; }
        public virtual ParameterCollection Parameters() { return null; }
        public string AttributeName() { return Properties.String(Names.AttributeName); }
        public DataFunction AttributeName(string attributeName) { Properties.String(Names.AttributeName, attributeName); return this; }

        public DataFunction(string name) : base(name) { }
        public DataFunction(PropertyCollection properties) : base(properties) { }

        protected static class Names
        {
            public const string AttributeName = "AttributeName";
        }
    }
}
