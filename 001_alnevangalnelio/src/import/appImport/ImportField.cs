using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.import.appImport
{
    /// <summary>
    /// Describes an ImportField to import.
    /// </summary>
    [Bindable(true)]
    public class ImportField : Propertied
    {
        #region constructors

        /// <summary>
        /// Constructs a new ImportField instance.
        /// </summary>
        public ImportField() : base("Field")
        {
        }

        /// <summary>
        /// Constructs a new ImportField instance that encapsulates the given property collection.
        /// </summary>
        /// <param name="properties">The property collection that will be encapsulated by the given Import Field.</param>
        public ImportField(PropertyCollection properties) : base(properties)
        {
        }
        #endregion constructors

        #region public methods
        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public ImportField Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }


        /// <summary>
        /// Reads the "DefaultColumnName" key. ImportFieldData names the same idea DefaultColumn, so
        /// the keys differ between the two forms.
        /// </summary>
        [Bindable(true)]
        public string DefaultColumnName()
        {
            { return Properties.String("DefaultColumnName"); }
        }

        public ImportField DefaultColumnName(string defaultName)
        {
            Properties.String("DefaultColumnName", defaultName);
            return this;
        }
        #endregion public methods

        /// <summary>
        /// Property names specific to the ImportField class.
        /// </summary>
        public class Names
        {
            /// <summary>
            /// The element name that the parameterless constructor passes to the base class.
            /// </summary>
            public const string Field = "Field";
        }
    }

    /// <summary>
    /// Describes a collection of ImportFields.
    /// </summary>
    public class ImportFieldCollection : PropertiedCollection<ImportField>
    {
        #region constructors

        /// <summary>
        /// Constructs a new instance with the given name.
        /// </summary>
        /// <param name="name"></param>
        public ImportFieldCollection(string name) : base(name, createField) { }

        /// <summary>
        /// Wraps an existing property group, such as the "Fields" group of a CsvImport. Every
        /// element becomes an ImportField.
        /// </summary>
        public ImportFieldCollection(PropertyCollection properties) : base(properties, createField) { }

        #endregion constructors


        #region private methods

        /// <summary>
        /// Creates an ImportField to use to populate properties created by this feature.
        /// </summary>
        /// <param name="properties">The property collection to assgin to the returned ImportField.</param>
        /// <returns>An ImportField, populated with the given properties.</returns>
        private static ImportField createField(PropertyCollection properties)
        {
            // There is no subtype selection for fields. Every element is a plain ImportField.
            return new ImportField(properties);
        }

        #endregion private methods
    }
}
