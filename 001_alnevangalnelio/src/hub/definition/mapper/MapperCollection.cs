/*
 * Typed collection of Mapper nodes, named Mappers when new, that uses Mapper.Create to turn each
 * stored child node into a Mapper.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper
{
    [Bindable(true)]
    public class MapperCollection : PropertiedCollection<Mapper>
    {
        public MapperCollection() : base(Names.Mappers, Mapper.Create)
        {

        }

        public MapperCollection(PropertyCollection properties) : base(properties, Mapper.Create)
        {
        }

        static class Names
        {
            public const string Mappers = "Mappers";
        }
    }
}
