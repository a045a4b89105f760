/*
 * Generic layer over DataFunction whose AttributeName setter returns the concrete type T, so
 * chained calls keep the subclass type. The getter reads the same AttributeName key as the base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.datafunction
{
    public abstract class DataFunction<T> : DataFunction where T : DataFunction<T>
    {
        public new string AttributeName() { return Properties.String(Names.AttributeName); }
        public new T AttributeName(string attributeName) { Properties.String(Names.AttributeName, attributeName); return (T)this; }

        public DataFunction(string name) : base(name) { }
        public DataFunction(PropertyCollection properties) : base(properties) { }
    }
}
