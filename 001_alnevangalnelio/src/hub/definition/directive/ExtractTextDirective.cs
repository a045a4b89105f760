/*
 * Directive rooted under ExtractText with a single file path setting. It derives from the generic
 * Directive base parameterized with its own type, and keeps its key names in a public Names class
 * so other code can refer to them.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ExtractTextDirective : Directive<ExtractTextDirective>
    {
        [Bindable(true), PathEditor]
        public string FilePath()
        {
            return Properties.String(Names.FilePath);
        }

        /// <summary>
        /// Writes the FilePath key and returns the instance for chaining.
        /// </summary>
        public ExtractTextDirective FilePath(string value)
        {
            Properties.String(Names.FilePath, value);
            return this;
        }

        public ExtractTextDirective() : base(Names.ExtractText) {}
        public ExtractTextDirective(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string ExtractText = "ExtractText";
            public const string FilePath = "FilePath";
        }
    }
}
