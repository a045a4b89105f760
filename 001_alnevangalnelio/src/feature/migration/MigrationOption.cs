/*
 * Groups the attribute mappings for a single entity definition, whose name is fixed when the
 * object is constructed.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.feature.migration
{
    public class MigrationOption
    {
        private string _entityDef;
        public MigrationOption(string entitydef)
        {
            _entityDef = entitydef;
            MigrationAttributes = new List<MigrationAttribute>();
        }

        /// <summary>
        /// EntityDef full Name
        /// </summary>
        public string EntityDefName
        {
            get { return _entityDef; }
        }

        /// <summary>
        /// List of Attribute
        /// </summary>
        public List<MigrationAttribute> MigrationAttributes { get; set; }

        /// <summary>
        /// Appends a new mapping on each call without checking for duplicates, so the same source
        /// attribute can appear twice.
        /// </summary>
        public void AddMigrationAttribute(string source, string target, string labelValue , bool overwrite)
        {
            MigrationAttributes.Add( new MigrationAttribute { SourceAttribute = source, TargetAttribute = target , LabelValue = labelValue, Overwrite = overwrite });
        }
        
    }
}
