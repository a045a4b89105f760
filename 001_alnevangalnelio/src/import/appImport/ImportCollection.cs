using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.import.appImport
{
    /// <summary>
    /// Describes a collection of Imports.
    /// </summary>
    public class ImportCollection : PropertiedCollection<Import>
    {
        #region constructors

        /// <summary>
        /// Constructs a new instance with the given name.
        /// </summary>
        /// <param name="name"></param>
        public ImportCollection(String name) : base(name, createImport) { }

        /// <summary>
        /// Every element is passed through createImport, so CSV entries come back as CsvImport
        /// instances.
        /// </summary>
        public ImportCollection(PropertyCollection properties) : base(properties, createImport) { }

        #endregion constructors


        #region private methods

        /// <summary>
        /// Creates an Import to use to populate properties created by this feature.
        /// </summary>
        /// <param name="properties">The property collection to assgin to the returned Import.</param>
        /// <returns>An Import, populated with the given properties.</returns>
        private static Import createImport(PropertyCollection properties)
        {
            // Every Import is created here first and then promoted by type. New import types must
            // be added to Import.createImport to get their subclass.
            return Import.createImport(new Import(properties));
        }

        #endregion private methods
    }
}
