/*
 * Dimension reference inside a fact that pairs a Name with a Path to the value feeding it, both
 * stored as strings in the property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class FactDimension : Propertied
    {
        /// <summary>
        /// The default name "Dimension" is the one FactDimensionCollection requires to recreate
        /// this type; the string overload lets a caller choose another name, for which that factory
        /// returns null.
        /// </summary>
        public FactDimension() : base(Names.Dimension) { }
        public FactDimension(string name) : base(name) { }
        public FactDimension(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);
        public FactDimension Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        [Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String(Names.Path);
        public FactDimension Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public static class Names
        {
            public const string Dimension = "Dimension";
            public const string Name = "Name";
            public const string Path = "Path";
        }
    }
}
