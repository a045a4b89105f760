using System;


namespace alnevan.galnelio.import.appImport
{
    /// <summary>
    /// Describes the data stored for an import.  Base class for specific implementations.
    /// </summary>
    public class ImportInfo
    {
        #region properties

        /// <summary>
        /// Id, IsActive and PartitionId are copied as-is by the copy constructor and GetDataToSave.
        /// </summary>
        public long Id { get; set; }

        public bool IsActive { get; set; }

        public long PartitionId { get; set; }

        /// <summary>
        /// Gets or sets the name of the import.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the Application for the data entity definition that will be imported.
        /// </summary>
        public String AppName { get; set; }

        /// <summary>
        /// Gets or sets the name of the date entity definition that will be imported.
        /// </summary>
        public String EntityDef { get; set; }

        /// <summary>
        /// Gets or sets the type of import record.
        /// </summary>
        public ImportType ImportType { get; set; }

        /// <summary>
        /// Gets or sets the string that contains implementation-dependent configuration information
        /// for derived types.
        /// </summary>
        public String ImplementationValues { get; set; }

        #endregion properties


        #region constructors

        /// <summary>
        /// Constructs a new import info instance.
        /// </summary>
        public ImportInfo() { }

        /// <summary>
        /// Constructs a new instance that encapsulates the given import info instance.
        /// </summary>
        /// <param name="data">An ImportInfo object that contains information about an import.</param>
        protected ImportInfo(ImportInfo data)
        {
            // Every base value must be copied before fillAdditionalData runs, because derived
            // types may read them.
            Id = data.Id;
            IsActive = data.IsActive;
            PartitionId = data.PartitionId;
            Name = data.Name;
            AppName = data.AppName;
            EntityDef = data.EntityDef;
            ImplementationValues = data.ImplementationValues;
            // Runs a virtual method from the base constructor. Derived field initialisers have run
            // by then, but the derived constructor body has not.
            ImportType = data.ImportType;

            //Give derived types the chance to populate their additional data.
            fillAdditionalData(data.ImplementationValues);
        }


        #endregion constructors

        #region public methods

        /// <summary>
        /// Returns a plain ImportInfo snapshot, with the derived data flattened into
        /// ImplementationValues. It calls fillImplementationValues, which may also change this
        /// instance.
        /// </summary>
        public ImportInfo GetDataToSave()
        {
            return new ImportInfo
            {
                Id = this.Id,
                PartitionId = this.PartitionId,
                Name = this.Name,
                IsActive = this.IsActive,
                AppName = this.AppName,
                EntityDef = this.EntityDef,
                ImportType = this.ImportType,
                ImplementationValues = fillImplementationValues()
            };
        }


        #endregion public methods

        #region protected methods

        /// <summary>
        /// Hook for derived types to parse ImplementationValues. The base version ignores it.
        /// </summary>
        protected virtual void fillAdditionalData(String implementationValues) { }

        /// <summary>
        /// Hook for derived types to serialise their extra data. Null means there is none.
        /// </summary>
        protected virtual String fillImplementationValues() { return null; }

        #endregion protected methods
    }
}
