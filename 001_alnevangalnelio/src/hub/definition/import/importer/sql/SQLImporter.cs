/*
 * SQL importer definition holding only a Type enum, which reads as SQLImporterType.Default when
 * unset; the default constructor names its collection "SQLImporter".
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.import.importer.sql
{
    public class SQLImporter : Propertied
    {
        [Bindable(true)]
        public SQLImporterType Type()
        {
            return Properties.EnumOrDefault("Type", SQLImporterType.Default);
        }

        public SQLImporter Type(SQLImporterType type)
        {
            Properties.Enum("Type", type);
            return this;
        }

        public SQLImporter() : base(nameof(SQLImporter))
        {
        }

        public SQLImporter(PropertyCollection properties) : base(properties)
        {
        }
    }
}
