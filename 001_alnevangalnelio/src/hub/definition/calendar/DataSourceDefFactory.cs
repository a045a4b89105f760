/*
 * Recreates a data source from stored properties by its property name: AppDataSourceDef for "App",
 * NonWorkingDaysDataSourceDef for "NonWorkingDays", and null for any other name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.calendar {
    public class DataSourceDefFactory {
        public static DataSourceDef Create(PropertyCollection properties) {
            switch (properties.PropertyName) {
                case "App": return new AppDataSourceDef(properties);
                case "NonWorkingDays": return new NonWorkingDaysDataSourceDef(properties);

                default: return null;
            }
        }
    }
}
