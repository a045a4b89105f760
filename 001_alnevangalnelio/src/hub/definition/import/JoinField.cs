/*
 * Holds one pair of field names for a Join, SheetField and JoinSheetField, each stored as a plain
 * string; the setters return the object so calls can be chained.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import
{
    public class JoinField : Propertied
    {
        public static class Names
        {
            public const string JoinField = nameof(JoinField);
            public const string Name = nameof(Name);
            public const string SheetField = nameof(SheetField);
            public const string JoinSheetField = nameof(JoinSheetField);
        }

        [Bindable(true)]
        public string SheetField()
        {
            return Properties.String(Names.SheetField);
        }

        public JoinField SheetField(string name)
        {
            Properties.String(Names.SheetField, name);
            return this;
        }

        [Bindable(true)]
        public string JoinSheetField()
        {
            return Properties.String(Names.JoinSheetField);
        }

        public JoinField JoinSheetField(string name)
        {
            Properties.String(Names.JoinSheetField, name);
            return this;
        }

        /// <summary>
        /// The default constructor names its collection "JoinField"; the other constructor wraps an
        /// existing property collection.
        /// </summary>
        public JoinField() : base(Names.JoinField)
        {
        }

        public JoinField(PropertyCollection properties) : base(properties)
        {
        }
    }
}
