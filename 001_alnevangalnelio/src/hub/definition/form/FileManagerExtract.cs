/*
 * Form definition named "FileManagerExtract" that holds an ordered list of ExtractImportDef
 * entries in a child node named "ImportDefs". The list wrapper is made lazily on the first add,
 * and onPropertiesSet rebuilds it from a stored node. Until one of these happens, ImportDefs
 * returns an empty ordered set.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class FileManagerExtract : Form<FileManagerExtract>
    {
        protected static class Names
        {
            public const string FileManagerExtract = nameof(FileManagerExtract);
            public const string ImportDefs = nameof(ImportDefs);
        }

        /// <summary>
        /// Null until the first import definition is added or a loaded collection holds an
        /// "ImportDefs" node.
        /// </summary>
        private PropertiedCollection<ExtractImportDef> _importDefs;

        [Bindable(true)]
        public IOrdered<ExtractImportDef> ImportDefs()
        {
            return _importDefs ?? OrderedHelper<ExtractImportDef>.Empty;
        }

        public FileManagerExtract ImportDefs(IEnumerable<ExtractImportDef> importDefs)
        {
            createImportDefs();
            _importDefs.AddRange(importDefs);
            return this;
        }
        
        public FileManagerExtract ImportDef(ExtractImportDef importDef)
        {
            createImportDefs();
            _importDefs.Add(importDef);
            return this;
        }

        private void createImportDefs()
        {
            if(_importDefs == null) _importDefs = new PropertiedCollection<ExtractImportDef>(Properties.New(Names.ImportDefs));
        }

        public FileManagerExtract() : base(Names.FileManagerExtract)
        {
        }
        
        public FileManagerExtract(PropertyCollection properties) : base(properties)
        {
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            
            // When no list exists this loops over the empty set, so culturizing a form without
            // import definitions changes nothing beyond the base step.
            foreach (var importDef in ImportDefs())
            {
                importDef.Label(tokenizer(importDef.Label()));
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var importDefsProperty = Properties.Properties(Names.ImportDefs);
            if (importDefsProperty != null) _importDefs = new PropertiedCollection<ExtractImportDef>(importDefsProperty);
        }
    }
}
