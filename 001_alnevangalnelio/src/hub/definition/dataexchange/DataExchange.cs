/*
 * Abstract base for data exchange definitions kept in a property collection. Create turns a stored
 * element into the matching concrete subclass, and build preparation through IBuild forwards to
 * the overridable prepare hook.
 */
using System;
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.dataexchange
{
    public abstract class DataExchange
        : Propertied, IBuild
    {
        public abstract DataExchangeType Type();

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        protected static class Names
        {
            public const string DataExchange = nameof(DataExchange);

            public const string Name = nameof(Name);
        }

        protected DataExchange(string name)
            : base(name) { }
        public DataExchange(PropertyCollection properties)
            : base(properties) { }

        public virtual void Culturize(Func<string, string> tokenizer)
        {
        }

        void IBuild.Prepare()
        {
            prepare();
        }

        protected virtual void prepare()
        {
        }

        public static DataExchange Create(PropertyCollection properties)
        {
            // Only the "Excel" element name is recognised; any other name returns null, so the
            // collection factory below yields null for unknown kinds.
            if (properties.PropertyName == ExcelDataExchange.Names.Excel)
                return new ExcelDataExchange(properties);

            return null;
        }
    }
}
