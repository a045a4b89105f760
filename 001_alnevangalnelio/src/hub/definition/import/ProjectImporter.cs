/*
 * Collects the settings of a project import: sheet configurations, joins, data mappings and
 * data-file definitions, each in a typed ordered collection under its own key, plus three include
 * flags. Each collection field starts null. It is created with Properties.New by the first
 * matching add call, or rewrapped from stored data in onPropertiesSet. Until then the getters
 * return empty sequences, and the add methods return the importer so definitions can be built with
 * chained calls.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.import
{
    public class ProjectImporter : Propertied
    {
        /// <summary>
        /// Stored under "SheetConfigs"; null until a SheetConfig is added or a stored collection is
        /// loaded.
        /// </summary>
        private IOrdered<SheetConfig> _sheetConfigs;
        private IOrdered<Join> _joins;
        /// <summary>
        /// Named in the singular, but holds every DataMapping added, under the "DataMappings" key.
        /// </summary>
        private IOrdered<DataMapping> _dataMapping;
        private IOrdered<DataFileImportDef> _dataFiles;

        public static class Names  
        {
            public const string ProjectImporter = nameof(ProjectImporter);
            public const string DataFileImportDefs = nameof(DataFileImportDefs);
            public const string Sheet = nameof(Sheet);
            public const string Name = nameof(Name);
            public const string Joins = nameof(Joins);
            public const string DataMappings = nameof(DataMappings);
            public const string SheetConfigs = nameof(SheetConfigs);
            public const string IncludeFiles = nameof(IncludeFiles);
            public const string IncludeFolders = nameof(IncludeFolders);
            public const string IncludeConfigurations = nameof(IncludeConfigurations);
        }

        [Bindable(true)]
        public IEnumerable<SheetConfig> SheetConfigs()
        {
            // Returns an empty sequence rather than null, so callers can enumerate directly; the
            // other collection getters follow the same pattern.
            return _sheetConfigs ?? Enumerable.Empty<SheetConfig>();
        }

        public ProjectImporter SheetConfig(SheetConfig sheetConfig)
        {
            if(_sheetConfigs == null)
            {
                // Properties.New creates the nested "SheetConfigs" collection the first time;
                // later calls only append to it.
                _sheetConfigs = new PropertiedCollection<SheetConfig>(Properties.New(Names.SheetConfigs));
            }
            _sheetConfigs.Add(sheetConfig);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<Join> Joins()
        {
            return _joins ?? Enumerable.Empty<Join>();
        }

        public ProjectImporter Join(Join join)
        {
            if (_joins == null)
            {
                _joins = new PropertiedCollection<Join>(Properties.New(Names.Joins));
            }
            _joins.Add(join);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<DataMapping> DataMappings()
        {
            return _dataMapping ?? Enumerable.Empty<DataMapping>();
        }

        public ProjectImporter DataMapping(DataMapping dataMapping)
        {
            if (_dataMapping == null)
            {
                _dataMapping = new PropertiedCollection<DataMapping>(Properties.New(Names.DataMappings));
            }
            _dataMapping.Add(dataMapping);
            return this;
        }

        [Bindable(true)]
        public bool IncludeFiles()
        {
            // Unset include flags read as false, the default passed to BoolOrDefault.
            return Properties.BoolOrDefault(Names.IncludeFiles, false).Value;
        }

        /// <summary>
        /// The setter name is singular, but it writes the same IncludeFiles key that the getter
        /// reads. IncludeFolder and IncludeConfiguration follow the same pattern.
        /// </summary>
        public ProjectImporter IncludeFile(bool includeFile)
        {
            Properties.Bool(Names.IncludeFiles, includeFile);
            return this;
        }

        [Bindable(true)]
        public bool IncludeFolders()
        {
            return Properties.BoolOrDefault(Names.IncludeFolders, false).Value;
        }

        public ProjectImporter IncludeFolder(bool includeFolder)
        {
            Properties.Bool(Names.IncludeFolders, includeFolder);
            return this;
        }

        [Bindable(true)]
        public bool IncludeConfigurations()
        {
            return Properties.BoolOrDefault(Names.IncludeConfigurations, false).Value;
        }

        public ProjectImporter IncludeConfiguration(bool includeConfig)
        {
            Properties.Bool(Names.IncludeConfigurations, includeConfig);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<DataFileImportDef> DataFileImportDefs()
        {
            return _dataFiles ?? Enumerable.Empty<DataFileImportDef>();
        }

        public ProjectImporter DataFileImportDef(DataFileImportDef dataFile)
        {
            if (_dataFiles == null)
            {
                _dataFiles = new PropertiedCollection<DataFileImportDef>(Properties.New(Names.DataFileImportDefs));
            }
            _dataFiles.Add(dataFile);
            return this;
        }

        public ProjectImporter() : base(Names.ProjectImporter)
        {
        }

        public ProjectImporter(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// After the base call, each of the four stored collections is rewrapped independently. An
        /// absent key leaves its field unchanged, so a collection added before the properties were
        /// set stays in place.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var joins = Properties.Properties(Names.Joins);
            if(joins != null)
            {
                _joins = new PropertiedCollection<Join>(joins);

            }
            var dataMapping = Properties.Properties(Names.DataMappings);
            if(dataMapping != null)
            {
                _dataMapping = new PropertiedCollection<DataMapping>(dataMapping);
            }
            var sheetConfigs = Properties.Properties(Names.SheetConfigs);
            if (sheetConfigs != null)
            {
                _sheetConfigs = new PropertiedCollection<SheetConfig>(sheetConfigs);
            }
            var dataFileDef = Properties.Properties(Names.DataFileImportDefs);
            if (dataFileDef != null)
            {
                _dataFiles = new PropertiedCollection<DataFileImportDef>(dataFileDef);
            }
        }
    }
}
