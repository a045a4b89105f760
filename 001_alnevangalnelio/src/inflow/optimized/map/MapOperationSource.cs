/*
 * Wraps a Source property collection and exposes its From string through a getter and a chainable
 * setter.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.optimized.map
{
    public class MapOperationSource : Propertied
    {
        // FROM

        public string From()
        {
            return Properties.String(Names.From);
        }

        /// <summary>
        /// Writes the value into the property collection and returns this instance, so calls chain,
        /// as in new MapOperationSource().From("x").
        /// </summary>
        public MapOperationSource From(string from)
        {
            Properties.String(Names.From, from);
            return this;
        }

        // PROPERTY NAME

        private static class Names
        {
            public const string Source = "Source";
            public const string From = "From";
        }

        // CONSTRUCTOR - DEFAULT

        public MapOperationSource() :
            base(Names.Source) { }

        // CONSTRUCTOR - COPY

        public MapOperationSource(PropertyCollection properties) :
            base(properties) { }
    }
}
