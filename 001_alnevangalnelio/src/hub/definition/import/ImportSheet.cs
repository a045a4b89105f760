/*
 * Describes one import sheet as typed accessors over a shared property collection: each getter
 * reads a key, and each setter writes it and returns the sheet so calls can be chained. Scalar
 * settings sit at the top level, while the entity lookup and the "Dynamic" options live in nested
 * collections that the setters create on demand. Columns, import options and export options are
 * wrapped in objects kept in fields. Those objects are built on first use, or rebuilt from stored
 * nested collections when onPropertiesSet runs, so the fields and the property tree must stay in
 * step.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.import
{
    public class ImportSheet : Propertied, IEntityDefLookupResolvable
    {
        /// <summary>
        /// Cached wrapper for the "Import" settings; it stays null until Import() is first called
        /// or onPropertiesSet finds a stored "Import" collection.
        /// </summary>
        private SheetImport _import;
        private SheetExport _export;
        
        /// <summary>
        /// Key strings shared by the accessors below. FormatDate and FormatDateTime are dotted
        /// literals rather than nameof values, so the stored keys are "Format.Date" and
        /// "Format.DateTime".
        /// </summary>
        public static class Names
        {
            public const string Sheet = nameof(Sheet);
            public const string Lookup = nameof(Lookup);
            public const string Dynamic = nameof(Dynamic);
            public const string AttributeMatchPath = nameof(AttributeMatchPath);
            public const string NullValue = nameof(NullValue);
            public const string FormatDate = "Format.Date";
            public const string FormatDateTime = "Format.DateTime";
            public const string IsRequired = nameof(IsRequired);
            public const string IsDiscretionary = nameof(IsDiscretionary);
            public const string MaxRows = nameof(MaxRows);
            public const string Action = nameof(Action);
        }

        /// <summary>
        /// Typed view over the nested "Columns" collection. Null means no column has been added or
        /// loaded yet, and Columns() turns that into an empty sequence.
        /// </summary>
        private IOrdered<ImportColumn> _columns;
        public string Name()
        {
            return Properties.String("Name");
        }

        public ImportSheet Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public ImportSheet EntityDef(string name)
        {
            Properties.String("EntityDef", name);
            return this;
        }

        public string EntityDefLookup() {
            // The lookup is read from a nested collection under the "EntityDef" key, not from the
            // top-level string that EntityDef() returns. If that nested collection is absent, the
            // null-conditional yields null.
            return Properties.Properties( "EntityDef" )?.String( Names.Lookup );
        }

        public ImportSheet EntityDefLookup( string entityDefLookup ) {
            // PropertiesOrNew creates the nested "EntityDef" collection when it does not exist
            // yet, so the first call to this setter adds it.
            Properties.PropertiesOrNew( "EntityDef" )?.String( Names.Lookup , entityDefLookup );
            return this;
        }

        public virtual bool IsRequired() {
            // An unset flag reads as false: false is the default passed to BoolOrDefault, and
            // GetValueOrDefault turns a null result into false as well.
            return Properties.BoolOrDefault( Names.IsRequired , false ).GetValueOrDefault();
        }

        public virtual ImportSheet IsRequired( bool value ) {
            Properties.Bool( Names.IsRequired , value );
            return this;
        }

        public virtual bool IsDiscretionary() {
            return Properties.BoolOrDefault( Names.IsDiscretionary , false ).GetValueOrDefault();
        }

        public virtual ImportSheet IsDiscretionary( bool value ) {
            Properties.Bool( Names.IsDiscretionary , value );
            return this;
        }

        public string DynamicNullValue() {
            // The four Dynamic accessors share one nested collection. The getters return null
            // while it has never been created, and each setter creates it on its first write.
            return Properties.Properties( Names.Dynamic )?.String( Names.NullValue );
        }

        public ImportSheet DynamicNullValue( string value ) {
            Properties.PropertiesOrNew( Names.Dynamic )?.String( Names.NullValue , value );
            return this;
        }

        public string DynamicDateFormat() {
            return Properties.Properties( Names.Dynamic )?.String( Names.FormatDate );
        }

        public ImportSheet DynamicDateFormat( string value ) {
            Properties.PropertiesOrNew( Names.Dynamic )?.String( Names.FormatDate , value );
            return this;
        }

        public string DynamicDateTimeFormat() {
            return Properties.Properties( Names.Dynamic )?.String( Names.FormatDateTime );
        }

        public ImportSheet DynamicDateTimeFormat( string value ) {
            Properties.PropertiesOrNew( Names.Dynamic )?.String( Names.FormatDateTime , value );
            return this;
        }

        public string DynamicAttributeMatchPath() {
            return Properties.Properties( Names.Dynamic )?.String( Names.AttributeMatchPath );
        }

        public ImportSheet DynamicAttributeMatchPath(string dynamicAttributeMatchPath) {
            Properties.PropertiesOrNew(Names.Dynamic)?.String(Names.AttributeMatchPath, dynamicAttributeMatchPath);
            return this;
        }

        public string ParentSheetName()
        {
            return Properties.String("ParentSheetName");
        }

        public ImportSheet ParentSheetName(string parentSheetName)
        {
            Properties.String("ParentSheetName", parentSheetName);
            return this;
        }

        public string ParentAttributeName()
        {
            return Properties.String("ParentAttributeName");
        }

        public ImportSheet ParentAttributeName(string parentAttributeName)
        {
            Properties.String("ParentAttributeName", parentAttributeName);
            return this;
        }

        public string DocumentPath()
        {
            return Properties.String("DocumentPath");
        }

        public ImportSheet DocumentPath(string documentPath)
        {
            Properties.String("DocumentPath", documentPath);
            return this;
        }

        public string Path()
        {
            return Properties.String("Path");
        }

        public ImportSheet Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        public string Activity()
        {
            return Properties.String("Activity");
        }

        public ImportSheet Activity(string name)
        {
            Properties.String("Activity", name);
            return this;
        }

        public int MaxRows()
        {
            // The value is written as an int but read back as a string and parsed. A stored 250
            // gives 250, while a missing value or text such as "abc" gives 0 instead of throwing.
            return int.TryParse(Properties.String(Names.MaxRows), out var value) ? value : 0;
        }

        public ImportSheet MaxRows(int value)
        {
            Properties.Int(Names.MaxRows, value);
            return this;
        }

        public string Query()
        {
            return Properties.String("Query");
        }

        public ImportSheet Query(string path)
        {
            Properties.String("Query", path);
            return this;
        }

        [Bindable(true)]
        public string ImportEvent()
        {
            return Properties.String("ImportEvent");
        }

        public ImportSheet ImportEvent(string name)
        {
            Properties.String("ImportEvent", name);
            return this;
        }

        [Bindable(true)]
        public string ExportEvent()
        {
            return Properties.String("ExportEvent");
        }

        public ImportSheet ExportEvent(string name)
        {
            Properties.String("ExportEvent", name);
            return this;
        }

        [Bindable(true)]
        public string QueryEvent()
        {
            return Properties.String("QueryEvent");
        }

        public SheetImport Import()
        {
            // Created on the first request and reused afterwards, so every caller of Import() on
            // this sheet gets the same SheetImport instance.
            _import = _import ?? new SheetImport();
            return _import;
        }

        public SheetExport Export()
        {
            _export = _export ?? new SheetExport();
            return _export;
        }

        public ImportSheet QueryEvent(string name)
        {
            Properties.String("QueryEvent", name);
            return this;
        }

        public IEnumerable<ImportColumn> Columns()
        {
            // Returns an empty sequence instead of null when no columns exist, so callers can
            // enumerate without a null check.
            return _columns ?? Enumerable.Empty<ImportColumn>();
        }

        public ImportSheet Column(ImportColumn column)
        {
            // The first added column creates the nested "Columns" collection through
            // Properties.New, with ImportColumn.Create passed as the factory for its items.
            if (_columns == null)
            {
                _columns = new PropertiedCollection<ImportColumn>(Properties.New("Columns"), ImportColumn.Create);
            }
            _columns.Add(column);
            return this;
        }
        
        public ImportSheet RemoveColumn(ImportColumn column)
        {
            // Does nothing when no column collection exists yet.
            _columns?.Remove(column);
            return this;
        }

        public string Action()
        {
            return Properties.String(Names.Action);
        }

        public ImportSheet Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        /// <summary>
        /// The default constructor names the collection "Sheet"; the other constructor wraps an
        /// existing property collection.
        /// </summary>
        public ImportSheet() : base("Sheet")
        {
        }

        public ImportSheet(PropertyCollection properties) : base(properties)
        {
        }
        
        public void Culturize(Func<string, string> tokenizer)
        {
            // Every column receives the same tokenizer; with no columns the loop does nothing.
            foreach (var column in Columns())
            {
                column.Culturize(tokenizer);
            }
        }

        protected override void onPropertiesSet()
        {
            // The base call runs first. Then each stored nested collection ("Columns", "Import",
            // "Export") is rewrapped, and a missing one leaves its field as it was.
            base.onPropertiesSet();
            var columns = Properties.Properties("Columns");
            if (columns != null)
            {
                // Rebuilt with the same ImportColumn.Create factory that Column passes when it
                // creates the collection.
                _columns = new PropertiedCollection<ImportColumn>(columns, ImportColumn.Create);
            }
            var imports = Properties.Properties("Import");
            if (imports != null)
            {
                _import = new SheetImport(imports);
            }
            var exports = Properties.Properties("Export");
            if (exports != null)
            {
                _export = new SheetExport(exports);
            }
        }

    }
}
