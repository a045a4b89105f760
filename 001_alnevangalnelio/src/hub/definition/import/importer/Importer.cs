/*
 * Top-level importer definition that holds a Type setting and up to three child definitions: a
 * ProjectImporter, an SQLImporter and an ImporterConfig. Each child is kept in a field, and its
 * property collection is also stored under its own key, so the objects and the property tree stay
 * in step. onPropertiesSet rebuilds the child objects from those stored collections.
 */
using alnevan.galnelio.hub.definition.import.importer.custom;
using alnevan.galnelio.hub.definition.import.importer.sql;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.import.importer
{
    public class Importer : Propertied
    {
        public static class Names
        {
            public const string Importer = nameof(Importer);
            public const string Default = nameof(Default);
            public const string Project = nameof(Project);
            public const string SQL = nameof(SQL);
            public const string Config = nameof(Config);
        }

        private ImporterConfig _config;
        private ProjectImporter _projectImporter;
        private SQLImporter _sqlImporter;
        public Importer() : base(Names.Importer)
        {
        }

        public Importer(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public ProjectImporter Project()
        {
            // Null until a project importer is set or a stored "Project" collection is loaded.
            return _projectImporter;
        }

        public Importer Project(ProjectImporter projectImporter)
        {
            _projectImporter = projectImporter;
            // Stores the child's own property collection under "Project"; passing null stores
            // null, because the null-conditional then yields no collection.
            Properties.Properties(Names.Project, projectImporter?.Properties);
            return this;
        }

        [Bindable(true)]
        public SQLImporter SQL()
        {
            return _sqlImporter;
        }

        public Importer SQL(SQLImporter sqlImporter)
        {
            _sqlImporter = sqlImporter;
            Properties.Properties(Names.SQL, sqlImporter?.Properties);
            return this;
        }

        public ImporterType Type()
        {
            // An unset type reads as ImporterType.Default.
            return Properties.EnumOrDefault("Type", ImporterType.Default);
        }

        public Importer Type(ImporterType type)
        {
            Properties.Enum("Type", type);
            return this;
        }

        [Bindable(true)]
        public ImporterConfig Config()
        {
            return _config;
        }

        public Importer Config(ImporterConfig config)
        {
            _config = config;
            Properties.Properties(Names.Config, config?.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Each child is rebuilt only when its key holds a collection; absent keys leave the
            // current field unchanged.
            var project = Properties.Properties(Names.Project);
            if (project != null)
            {
                _projectImporter = new ProjectImporter(project);
            }
            var sql = Properties.Properties(Names.SQL);
            if (sql != null)
            {
                _sqlImporter = new SQLImporter(sql);
            }
            var config = Properties.Properties(Names.Config);
            if (config != null)
            {
                _config = new ImporterConfig(config);
            }
        }
    }
}
