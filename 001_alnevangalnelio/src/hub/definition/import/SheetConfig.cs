/*
 * Holds layout settings for one sheet: a name and a separate sheet name, a primary-sheet flag, a
 * header row number, a count of rows to skip after the header, and an ordered ColumnDef list. The
 * list lives under the "Columns" key and is created on the first add or rewrapped in
 * onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.import
{
    public class SheetConfig : Propertied 
    {
        private IOrdered<ColumnDef> _columns;

        public static class Names
        {
            public const string Sheet = nameof(Sheet);
            public const string Name = nameof(Name);
            public const string Columns = nameof(Columns);
            public const string SheetName = nameof(SheetName);
            public const string HeaderRow = nameof(HeaderRow);
            public const string SkipRowsAfterHeader = nameof(SkipRowsAfterHeader);
            public const string IsPrimarySheet = nameof(IsPrimarySheet);
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public SheetConfig Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public bool IsPrimarySheet()
        {
            // Unset reads as false, the default passed here.
            return Properties.BoolOrDefault(Names.IsPrimarySheet, false).Value;
        }

        public SheetConfig IsPrimarySheet(bool isPrimarySheet)
        {
            Properties.Bool(Names.IsPrimarySheet, isPrimarySheet);
            return this;
        }

        [Bindable(true)]
        public string SheetName()
        {
            // SheetName is stored under a different key from Name, so the two can hold different
            // values.
            return Properties.String(Names.SheetName);
        }

        public SheetConfig SheetName(string sheetName)
        {
            Properties.String(Names.SheetName, sheetName);
            return this;
        }

        [Bindable(true)]
        public int HeaderRow()
        {
            // An unset header row reads as 1, not 0, because 1 is the default passed to
            // IntOrDefault; a stored 3 reads back as 3.
            return Properties.IntOrDefault(Names.HeaderRow, 1).Value;
        }

        public SheetConfig HeaderRow(int headerRow)
        {
            Properties.Int(Names.HeaderRow, headerRow);
            return this;
        }

        [Bindable(true)]
        public int SkipRowsAfterHeader()
        {
            // An unset count reads as 0, the default passed to IntOrDefault.
            return Properties.IntOrDefault(Names.SkipRowsAfterHeader, 0).Value;
        }

        public SheetConfig SkipRowsAfterHeader(int skipRows)
        {
            Properties.Int(Names.SkipRowsAfterHeader, skipRows);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<ColumnDef> Columns()
        {
            return _columns ?? Enumerable.Empty<ColumnDef>();
        }

        public SheetConfig Column(ColumnDef column)
        {
            if (_columns == null)
            {
                // The "Columns" collection is created by the first added column; later adds append
                // to it.
                _columns = new PropertiedCollection<ColumnDef>(Properties.New(Names.Columns));
            }
            _columns.Add(column);
            return this;
        }

        /// <summary>
        /// Uses the literal "Sheet" as the collection name, the same value as Names.Sheet and the
        /// name ImportSheet uses.
        /// </summary>
        public SheetConfig() : base("Sheet")
        {
        }

        public SheetConfig(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Rewraps stored columns after the base call; if no columns are stored, _columns keeps
            // its earlier value.
            var columns = Properties.Properties(Names.Columns);
            if (columns != null)
            {
                _columns = new PropertiedCollection<ColumnDef>(columns);
            }
        }
    }
}
