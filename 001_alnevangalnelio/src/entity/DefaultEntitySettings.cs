/*
 * Loadable settings that hold a data source name, a settings type, an initial default count, a
 * template Entity and a flag for unmodified inserts, with a copy constructor.
 */
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(DefaultEntitySettingsLoader))]
    public class DefaultEntitySettings
    {
        private string _dataSourceName;
        private DefaultEntitySettingsType _type;
        private Entity _defaultEntity;

        public string DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }
        public DefaultEntitySettingsType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public int InitialDefaultCount { get; set; }
        public Entity DefaultEntity
        {
            get { return _defaultEntity; }
            set { _defaultEntity = value; }
        }
        public bool RemoveUnmodifiedInserts { get; set; }

        public DefaultEntitySettings() { }
        /// <summary>
        /// Copies the four scalar settings directly. The Entity is rebuilt through its copy
        /// constructor with false as the second argument, and a null DefaultEntity stays null.
        /// </summary>
        public DefaultEntitySettings(DefaultEntitySettings defaultEntitySettings)
        {
            DataSourceName = defaultEntitySettings.DataSourceName;
            InitialDefaultCount = defaultEntitySettings.InitialDefaultCount;
            RemoveUnmodifiedInserts = defaultEntitySettings.RemoveUnmodifiedInserts;
            Type = defaultEntitySettings.Type;

            if (defaultEntitySettings.DefaultEntity != null)
            {
                DefaultEntity = new Entity(defaultEntitySettings.DefaultEntity, false);
            }
        }
    }
}
