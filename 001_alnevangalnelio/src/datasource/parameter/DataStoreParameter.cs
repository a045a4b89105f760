/*
 * Abstract base for typed data store parameters, keeping Name, Label and AllowNull in the property
 * collection with fluent setters that return the base type. Create rebuilds the matching subclass
 * from a stored collection's PropertyName. DataStoreParameterCollection uses it as its item
 * factory, and DataSourceHelper uses it when copying merged parameters.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    public abstract class DataStoreParameter : Propertied
    {
        protected DataStoreParameter(string name)
            : base(name)
        {
        }

        protected DataStoreParameter(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public string? Name() => Properties.String("Name");

        public DataStoreParameter Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string? Label() => Properties.String("Label");

        public DataStoreParameter Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        /// <summary>
        /// An unset value reads as false, so a parameter forbids null unless set otherwise;
        /// DataSourceHelper's merge only ever lowers it to false.
        /// </summary>
        [Bindable(true)]
        public bool AllowNull() => Properties.BoolOrDefault("AllowNull", false)!.Value;

        public DataStoreParameter AllowNull(bool allowNull)
        {
            Properties.Bool("AllowNull", allowNull);
            return this;
        }

        /// <summary>
        /// Unrecognised names yield null, e.g. "TextDataStoreParameter" builds a
        /// TextDataStoreParameter, while a misspelt name gives null.
        /// </summary>
        public static DataStoreParameter? Create(PropertyCollection properties) => properties.PropertyName switch
        {
            "BoolDataStoreParameter" => new BoolDataStoreParameter(properties),
            "DateTimeDataStoreParameter" => new DateTimeDataStoreParameter(properties),
            "TextDataStoreParameter" => new TextDataStoreParameter(properties),
            "IntegerDataStoreParameter" => new IntegerDataStoreParameter(properties),
            "DoubleDataStoreParameter" => new DoubleDataStoreParameter(properties),
            "LookupDataStoreParameter" => new LookupDataStoreParameter(properties),
            "EntityDataStoreParameter" => new EntityDataStoreParameter(properties),
            _ => null,
        };
    }
}
