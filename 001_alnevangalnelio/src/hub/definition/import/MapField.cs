/*
 * One field of a mapped sheet. Name, value, auto-generate and required settings are kept as
 * strings, and the key and date flags as booleans. Sheet and SheetFieldName fall back to Name when
 * they are not set, so a field given only a Name reports that same name for all three.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import
{
    public class MapField : Propertied
    {
        public static class Names
        {
            public const string MapField = nameof(MapField);
            public const string Name = nameof(Name);
            public const string Value = nameof(Value);
            public const string AutoGenerate = nameof(AutoGenerate);
            public const string Sheet = nameof(Sheet);
            public const string Required = nameof(Required);
            public const string IsKey = nameof(IsKey);
            public const string IsDate = nameof(IsDate);
            public const string SheetFieldName = nameof(SheetFieldName);
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public MapField Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public MapField Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        [Bindable(true)]
        public string AutoGenerate()
        {
            return Properties.String(Names.AutoGenerate);
        }

        public MapField AutoGenerate(string autoGenerate)
        {
            Properties.String(Names.AutoGenerate, autoGenerate);
            return this;
        }

        [Bindable(true)]
        public string Required()
        {
            // Required is stored and returned as free text, not as a boolean like IsKey and
            // IsDate.
            return Properties.String(Names.Required);
        }

        public MapField Required(string required)
        {
            Properties.String(Names.Required, required);
            return this;
        }

        [Bindable(true)]
        public bool IsKey()
        {
            // An unset flag reads as false, the default passed to BoolOrDefault; IsDate below
            // works the same way.
            return Properties.BoolOrDefault(Names.IsKey, false).Value;
        }

        public MapField IsKey(bool isKey)
        {
            Properties.Bool(Names.IsKey, isKey);
            return this;
        }

        [Bindable(true)]
        public bool IsDate()
        {
            return Properties.BoolOrDefault(Names.IsDate, false).Value;
        }

        public MapField IsDate(bool isDate)
        {
            Properties.Bool(Names.IsDate, isDate);
            return this;
        }

        [Bindable(true)]
        public string Sheet()
        {
            // For example, with Name "Orders" and no Sheet key this returns "Orders"; once
            // Sheet("Archive") is set, it returns "Archive".
            return Properties.String(Names.Sheet) ?? Properties.String(Names.Name);
        }

        public MapField Sheet(string name)
        {
            Properties.String(Names.Sheet, name);
            return this;
        }

        [Bindable(true)]
        public string SheetFieldName() {
            // Uses the same fallback to Name as Sheet(), so SheetFieldName only needs setting when
            // it should differ from Name.
            return Properties.String(Names.SheetFieldName) ?? Properties.String(Names.Name);
        }

        public MapField SheetFieldName(string name) {
            Properties.String(Names.SheetFieldName, name);
            return this;
        }

        /// <summary>
        /// The default constructor names the collection "MapField".
        /// </summary>
        public MapField() : base(Names.MapField)
        {
        }

        public MapField(PropertyCollection properties) : base(properties)
        {
        }
    }
}
