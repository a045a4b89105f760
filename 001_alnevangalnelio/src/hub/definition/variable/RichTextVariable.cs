/*
 * Defines a "RichText" variable whose single extra setting is a Path string kept under the "Path"
 * key; the setter returns the instance so calls can be chained.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class RichTextVariable : Variable<RichTextVariable>
    {
        internal static class Names
        {
            public const string RichText = "RichText";
        }

        /// <summary>
        /// Unlike most getters on these variables, Path carries no Bindable attribute.
        /// </summary>
        public string Path()
        {
            return Properties.String("Path");
        }

        public RichTextVariable Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        public RichTextVariable() : base(Names.RichText)
        {
        }

        public RichTextVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
