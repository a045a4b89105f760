/*
 * Nested entry, named "ImportDef" when created new, that holds a name string and a label string.
 * FileManagerExtract keeps these entries in its ordered import definition list and rewrites each
 * label through the tokenizer when it is culturized. The name is left unchanged.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.form
{
    public class ExtractImportDef : Propertied
    {
        private static class Names
        {
            public const string ImportDef = "ImportDef";
            public const string Name = "Name";
            public const string Label = "Label";
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public ExtractImportDef Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public ExtractImportDef Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public ExtractImportDef(): base(Names.ImportDef)
        {
        }
        
        public ExtractImportDef(PropertyCollection properties): base(properties)
        {
        }
    }
}
