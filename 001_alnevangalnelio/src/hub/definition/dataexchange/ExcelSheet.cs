/*
 * Defines one Excel sheet: the entity definition it draws from, its name and label, ordered
 * fields, optional record key and row number fields, sorts and an insert flag. Fields and sorts
 * are child collections that Field, InsertField, Sort or build preparation create on first need,
 * and their getters fall back to shared empty lists. The record key and row number are single
 * ExcelField children, kept both as a cached object and as stored properties. onPropertiesSet
 * rebuilds all four cached values from storage, and Culturize translates the sheet label and then
 * every field label.
 */
using System;
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.dataexchange
{
    [Bindable(true)]
    public class ExcelSheet
        : Propertied, IBuild
    {
        /// <summary>
        /// This is null until it is created or loaded; Fields() hides that by returning the shared
        /// empty list.
        /// </summary>
        private PropertiedCollection<ExcelField> _fields;
        private ExcelField _recordKey;
        private ExcelField _rowNumber;
        private SortCollection _sorts;

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public ExcelSheet EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ExcelField> Fields()
        {
            return _fields ?? OrderedHelper<ExcelField>.Empty;
        }

        public ExcelSheet Field(ExcelField field)
        {
            createFields();
            _fields.Add(field);
            return this;
        }

        public ExcelSheet InsertField(int index, ExcelField field)
        {
            createFields();
            // Unlike Field, which appends, this places the field at the given index of the ordered
            // list.
            _fields.Insert(index, field);
            return this;
        }

        private void createFields()
        {
            if (null == _fields)
                _fields = new PropertiedCollection<ExcelField>(Properties.New(Names.Fields));
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public ExcelSheet Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public ExcelSheet Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        public ExcelField RecordKey()
        {
            return _recordKey;
        }

        public ExcelSheet RecordKey(ExcelField recordKey)
        {
            // The cached object and the stored RecordKey child are set together, so a reload
            // through onPropertiesSet recreates an equivalent field; a null key passes null as the
            // child properties.
            _recordKey = recordKey;
            Properties.Properties(Names.RecordKey, recordKey?.Properties);
            return this;
        }

        [Bindable(true)]
        public ExcelField RowNumber()
        {
            return _rowNumber;
        }

        public ExcelSheet RowNumber(ExcelField rowNumber)
        {
            // This makes the same paired update as RecordKey, under the RowNumber key.
            _rowNumber = rowNumber;
            Properties.Properties(Names.RowNumber, rowNumber?.Properties);
            return this;
        }

        public ExcelSheet Sort(Sort sort)
        {
            createSorts();
            _sorts.Add(sort);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Sort> Sorts()
        {
            return _sorts ?? OrderedHelper<Sort>.Empty;
        }

        private void createSorts()
        {
            if (null == _sorts)
                _sorts = new SortCollection(Properties.New(Names.Sorts));
        }

        [Bindable(true)]
        public bool InsertDisabled()
        {
            // An unset flag reads false, so inserts count as enabled until this is set.
            return Properties.BoolOrDefault(Names.InsertDisabled, false).Value;
        }

        public ExcelSheet InsertDisabled(bool insertDisabled)
        {
            Properties.Bool(Names.InsertDisabled, insertDisabled);
            return this;
        }

        private static class Names
        {
            public const string Sheet = nameof(Sheet);

            public const string EntityDef = nameof(EntityDef);
            public const string Fields = nameof(Fields);
            public const string InsertDisabled = nameof(InsertDisabled);
            public const string Label = nameof(Label);
            public const string Name = nameof(Name);
            public const string RecordKey = nameof(RecordKey);
            public const string RowNumber = nameof(RowNumber);
            public const string Sorts = nameof(Sorts);
        }

        public ExcelSheet()
            : base(Names.Sheet) { }

        public ExcelSheet(PropertyCollection properties)
            : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Fields are wrapped with ToPropertiedCollection, while the record key, row number and
            // sorts are wrapped by their constructors; each stays null when its child is missing.
            _fields = Properties.Properties(Names.Fields)?.ToPropertiedCollection<ExcelField>();
            var rk = Properties.Properties(Names.RecordKey);
            if (null != rk)
                _recordKey = new ExcelField(rk);

            var rn = Properties.Properties(Names.RowNumber);
            if (null != rn)
                _rowNumber = new ExcelField(rn);

            var s = Properties.Properties(Names.Sorts);
            if (null != s)
                _sorts = new SortCollection(s);
        }

        public void Culturize(Func<string, string> tokenizer)
        {
            Label(tokenizer(Label()));

            foreach (var f in Fields())
                f.Culturize(tokenizer);
        }

        /// <summary>
        /// Creates the field and sort collections as stored children; the record key and row number
        /// are not created here.
        /// </summary>
        void IBuild.Prepare()
        {
            createFields();
            createSorts();
        }
    }
}
