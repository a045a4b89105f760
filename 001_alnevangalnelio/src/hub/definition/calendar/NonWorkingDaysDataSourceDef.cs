/*
 * A calendar data source for non-working days with two flags, IncludeJobSite and IncludeOffice,
 * each reading as false when not stored. New instances take the name "NonWorkingDays", which
 * DataSourceDefFactory maps back to this class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.calendar {
    public class NonWorkingDaysDataSourceDef : DataSourceDef {
        public bool IncludeJobSite() {
            return Properties.BoolOrDefault("IncludeJobSite", false) ?? false;
        }

        public NonWorkingDaysDataSourceDef IncludeJobSite(bool includeJobSite) {
            Properties.Bool("IncludeJobSite", includeJobSite);

            return this;
        }

        public bool IncludeOffice() {
            return Properties.BoolOrDefault("IncludeOffice", false) ?? false;
        }

        public NonWorkingDaysDataSourceDef IncludeOffice(bool includeOffice) {
            Properties.Bool("IncludeOffice", includeOffice);

            return this;
        }

        public NonWorkingDaysDataSourceDef() : base("NonWorkingDays") { }

        public NonWorkingDaysDataSourceDef(PropertyCollection properties) : base(properties) { }
    }
}
