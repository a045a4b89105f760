/*
 * Defines a "Text" variable with a single Path setting, read and written under the "Path" key. The
 * setter returns the instance, so calls chain after the inherited Variable<TextVariable> setters.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class TextVariable : Variable<TextVariable>
    {
        internal static class Names
        {
            public const string Text = "Text";
        }

        public string Path()
        {
            return Properties.String("Path");
        }

        public TextVariable Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        public TextVariable() : base(Names.Text)
        {

        }

        public TextVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
