/*
 * Describes one field that a calendar data source reads, made up of its entity data type, a label
 * and a path, each kept in the property collection. DataType reads as Default when none is stored.
 * AppDataSourceDef nests instances of it under its own keys for date, description, subtitle and
 * title.
 */
using System;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.calendar {
    public class DataSourceField : Propertied {
        public EntityAttributeDataType DataType() {
            return Properties.EnumOrDefault("DataType", EntityAttributeDataType.Default);
        }

        public DataSourceField DataType(EntityAttributeDataType dataType) {
            Properties.Enum("DataType", dataType);

            return this;
        }

        public string Label() {
            return Properties.String("Label");
        }

        public DataSourceField Label(string label) {
            Properties.String("Label", label);

            return this;
        }

        public string Path() {
            return Properties.String("Path");
        }

        public DataSourceField Path(string path) {
            Properties.String("Path", path);

            return this;
        }

        public DataSourceField() : base("DataSourceField") { }

        public DataSourceField(PropertyCollection properties) : base(properties) { }
    }
}
