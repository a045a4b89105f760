namespace alnevan.galnelio.datastore.loader
{
    /// <summary>
    /// Holds the XML element names.
    /// </summary>
    public static class DataStoreXml
    {
        /// <summary>
        /// Holds the XML element name referencing a <see cref="alnevan.galnelio.datastore.DataStore"/> object.
        /// </summary>
        public const string DataStore = "DataStore";

        /// <summary>
        /// Holds the XML element name referencing a <see cref="alnevan.galnelio.datastore.DataStore"/> object's DataType.
        /// </summary>
        public const string DataType = "DataType";

        /// <summary>
        /// Holds the XML element name referencing the table structure.
        /// </summary>
        public const string Tables = "Tables";

        /// <summary>
        /// Holds the XML element name referencing an individual table.
        /// </summary>
        public const string Table = "Table";

        /// <summary>
        /// Holds the XML element name referencing the base table structure.
        /// </summary>
        public const string BaseTables = "BaseTables";

        /// <summary>
        /// Holds the XML element name referencing an individual base table.
        /// </summary>
        public const string BaseTable = "BaseTable";

        /// <summary>
        /// Holds the XML element name referencing the public server name.
        /// </summary>
        public const string DataSourceName = "DataSourceName";

        /// <summary>
        /// Holds the XML element name referencing the entity definition of a table's columns.
        /// </summary>
        public const string EntityDefName = "EntityDefName";

        /// <summary>
        /// Holds the XML element name referencing the batch size for writing to the table.
        /// </summary>
        public const string BatchSize = "BatchSize";

        /// <summary>
        /// Holds the XML element name referencing the columns.
        /// </summary>
        public const string Columns = "Columns";

        /// <summary>
        /// Holds the XML element name referencing an individual column.
        /// </summary>
        public const string Column = "Column";

        /// <summary>
        /// Holds the XML element name referencing an attribute name.
        /// </summary>
        public const string AttributeName = "AttributeName";

        /// <summary>
        /// Holds the XML element name referencing attribute names.
        /// </summary>
        public const string AttributeNames = "AttributeNames";

        /// <summary>
        /// Holds the XML element name referencing the template definition for the <see cref="alnevan.galnelio.datastore.DataStore"/> object.
        /// </summary>
        public const string Template = "Template";

        /// <summary>
        /// Holds the XML element name referencing the query definition for the <see cref="alnevan.galnelio.datastore.DataStore"/> object.
        /// </summary>
        public const string Query = "Query";

        /// <summary>
        /// Holds the XML element name referencing the data store configuration.
        /// </summary>
        public const string DataStoreConfiguration = "DataStoreConfiguration";

        /// <summary>
        /// Holds the XML element name whether the data store is enabled.
        /// </summary>
        public const string IsEnabled = "IsEnabled";

        /// <summary>
        /// Holds the XML element name referencing the public server name.
        /// </summary>
        public const string DatabaseServerNamePublic = "DatabaseServerNamePublic";

        /// <summary>
        /// Holds the XML element name referencing the database name.
        /// </summary>
        public const string DatabaseName = "DatabaseName";

        /// <summary>
        /// Holds the XML element name referencing the user name of the database.
        /// </summary>
        public const string DatabaseUserName = "DatabaseUserName";

        /// <summary>
        /// Holds the XML element name referencing the password of the database.
        /// </summary>
        public const string DatabasePassword = "DatabasePassword";

        /// <summary>
        /// Holds the XML element name referencing DataStoreAppConfigurations
        /// </summary>
        public const string DataStoreAppConfigurations = "DataStoreAppConfigurations";

        /// <summary>
        /// Holds the XML element name referencing an individual DataStoreAppConfiguration
        /// </summary>
        public const string DataStoreAppConfiguration = "DataStoreAppConfiguration";

        /// <summary>
        /// Holds the message type for, DataStoreAppConfiguration.Tables
        /// </summary>
        public const string DataStoreAppConfigurationTables = "DataStoreAppConfiguration.Tables";

        /// <summary>
        /// Holds the XML element name referencing the app name
        /// </summary>
        public const string AppName = "AppName";

        /// <summary>
        /// Holds the XML element name referencing the app label
        /// </summary>
        public const string AppLabel = "AppLabel";

        /// <summary>
        /// Holds the XML element name referencing whether the attribute from a child enytity def should be included.
        /// </summary>
        public const string Include = "Include";

        /// <summary>
        /// Holds the XML element name referencing the attribute names to include.
        /// </summary>
        public const string Attribute = "Attribute";

        /// <summary>
        /// Holds the XML element name referencing the indexes section.
        /// </summary>
        public const string Indexes = "Indexes";

        /// <summary>
        /// Holds the XML element name referencing the index name.
        /// </summary>
        public const string Index = "Index";

        /// <summary>
        /// Holds the XML element name referencing whether to add an auto id column.
        /// </summary>
        public const string UseAutoId = "UseAutoId";

        /// <summary>
        /// Holds the XML element name referencing the value for whether child entity def tables
        /// should be included in the generation of base tables.
        /// </summary>
        public const string IncludeChildEntityDefTables = "IncludeChildEntityDefTables";

        /// <summary>
        /// Holds the XML element name referencing the value for whether to include child entity
        /// data in the parent base table (true) or generate a new base table for the child entity (false).
        /// </summary>
        public const string IncludeChildEntityDefDataInBaseTable = "IncludeChildEntityDefDataInBaseTable";

        /// <summary>
        /// Holds the XML element name for whether to include entity link url.
        /// </summary>
        public const string IncludeEntityLinkUrl = "IncludeEntityLinkUrl";

        /// <summary>
        /// Holds the XML element name referencing the ep ath attribute.
        /// </summary>
        public const string Path = "Path";

        /// <summary>
        /// Holds the XML element name referencing the value attribute.
        /// </summary>
        public const string Value = "Value";

        /// <summary>
        /// Holds the XML element name referencing if invalidated tables should be ignored when rebuilding a view.
        /// </summary>
        public const string IgnoreInvalidates = "IgnoreInvalidates";
    }
}
