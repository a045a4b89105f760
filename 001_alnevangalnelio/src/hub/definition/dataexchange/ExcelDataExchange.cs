/*
 * Excel data exchange definition holding a notes label and an ordered list of sheets. The sheet
 * list lives as a child "Sheets" property collection. onPropertiesSet wraps it on load, the first
 * Sheet call or build preparation creates it, and Sheets reads it, falling back to a shared empty
 * list. Culturize passes the notes label and then each sheet through the tokenizer.
 */
using System;
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.dataexchange
{
    [Bindable(true)]
    public class ExcelDataExchange
        : DataExchange<ExcelDataExchange>, IBuild
    {
        private PropertiedCollection<ExcelSheet> _sheets;

        [Bindable(true)]
        [LabelEditor]
        public string NotesLabel()
        {
            return Properties.String(Names.NotesLabel);
        }

        public ExcelDataExchange NotesLabel(string notesLabel)
        {
            Properties.String(Names.NotesLabel, notesLabel);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ExcelSheet> Sheets()
        {
            // The field stays null until a sheet is added or loaded, so the shared empty ordered
            // list is returned instead.
            return _sheets ?? OrderedHelper<ExcelSheet>.Empty;
        }

        public ExcelDataExchange Sheet(ExcelSheet sheet)
        {
            createSheets();
            _sheets.Add(sheet);
            return this;
        }

        private void createSheets()
        {
            if (null == _sheets)
                _sheets = new PropertiedCollection<ExcelSheet>(Properties.New(Names.Sheets));
        }

        public override DataExchangeType Type()
        {
            return DataExchangeType.Excel;
        }

        internal static class Names
        {
            public const string Excel = nameof(Excel);

            public const string NotesLabel = nameof(NotesLabel);
            public const string Sheets = nameof(Sheets);
        }

        public ExcelDataExchange()
            : base(Names.Excel) { }

        public ExcelDataExchange(PropertyCollection properties)
            : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // This is null when the stored properties have no Sheets child, which leaves Sheets()
            // on its empty fallback.
            _sheets = Properties.Properties(Names.Sheets)?.ToPropertiedCollection<ExcelSheet>();
        }

        public override void Culturize(Func<string, string> tokenizer)
        {
            NotesLabel(tokenizer(NotesLabel()));

            foreach (var sheet in Sheets())
                sheet.Culturize(tokenizer);
        }

        /// <summary>
        /// This class restates IBuild in its base list, so this implementation replaces the base
        /// one, and the base prepare hook is not reached through the interface for this type.
        /// </summary>
        void IBuild.Prepare()
        {
            createSheets();
        }
    }
}
