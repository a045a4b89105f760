/*
 * Describes one attribute mapping for a migration: source, target, label value, and an Overwrite
 * flag that defaults to true.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.migration
{
    public class MigrationAttribute {
        public MigrationAttribute()
        {
            Overwrite = true;
        }

        public bool Overwrite { get; set; }

        public string SourceAttribute { get; set; }

        public string TargetAttribute { get; set; }

        public string LabelValue { get; set; }

    }

}
