/*
 * Abstract base for calendar data sources, holding the settings they share: a color id, a Guid id
 * and a label. Absent values read as 0 and Guid.Empty. The name each subclass passes to the
 * protected constructor is what DataSourceDefFactory switches on.
 */
using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.calendar {
    public abstract class DataSourceDef : Propertied {
        public int ColorId() {
            return Properties.IntOrDefault("ColorId", 0) ?? 0;
        }

        public DataSourceDef ColorId(int colorId) {
            Properties.Int("ColorId", colorId);

            return this;
        }

        public Guid Id() {
            return Properties.GuidOrDefault("Id", Guid.Empty) ?? Guid.Empty;
        }

        public DataSourceDef Id(Guid id) {
            Properties.Guid("Id", id);

            return this;
        }

        public string Label() {
            return Properties.String("Label");
        }

        public DataSourceDef Label(string label) {
            Properties.String("Label", label);

            return this;
        }

        protected DataSourceDef(string name) : base(name) { }

        protected DataSourceDef(PropertyCollection properties) : base(properties) { }
    }
}
