/*
 * Adds a fluent Name setter that returns the concrete subclass type T, so setter chains keep their
 * subclass type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dataexchange
{
    public abstract class DataExchange<T>
        : DataExchange
        where T : DataExchange
    {
        public T Name(string name)
        {
            Properties.String(Names.Name, name);
            // The cast through object is needed for the as-conversion to T; it yields null if this
            // instance is not a T.
            return (object)this as T;
        }

        protected DataExchange(string name)
            : base(name) { }
        public DataExchange(PropertyCollection properties)
            : base(properties) { }
    }
}
