/*
 * Base import description with a name, entity definition and type stored in its property
 * collection. createImport looks at the stored type and, for CSV, returns a CsvImport wrapping the
 * same property collection; any other type gets the original instance back.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.import.appImport
{
    /// <summary>
    /// Describes a data file import.
    /// </summary>
    public class Import : Propertied
    {
        #region constructors
        public Import(String importName) : base(importName)
        {
        }
        /// <summary>
        /// Wraps an existing property collection. No type-specific subclass is chosen here. See
        /// createImport.
        /// </summary>
        public Import(PropertyCollection properties) : base(properties)
        {
        }
        #endregion constructors

        #region public methods
        [Bindable(true)]
        public String Name()
        {
            return Properties.String("Name");
        }

        public Import Name(String name)
        {
        Properties.String("Name", name);
        return this;
        }

        [Bindable(true)]
        public String EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public Import EntityDef(String entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        public ImportType Type()
        {
            // A missing type reads as ImportType.None, which createImport leaves as a plain
            // Import.
            return Properties.EnumOrDefault("Type", ImportType.None);
        }

        public Import Type(ImportType type)
        {
            Properties.Enum("Type", type);
            return this;
        }
        
        #endregion public methods

        internal static Import createImport(Import import)
        {
            if (import.Type() == ImportType.Csv)
            {
                // Only Csv is promoted here; the plain Import passed in is not returned in this
                // case.
                return new CsvImport(import.Properties);
            }
            return import;
        }
    }
}
