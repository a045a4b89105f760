/*
 * Holds an ordered set of Mapping items stored in a property collection, and turns each item's
 * property collection into a Mapping.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
   public class MappingCollection : PropertiedCollection<Mapping>
   {
      /// <summary>
      /// Starts a new collection under the given name.
      /// </summary>
      public MappingCollection(string name)
         : base(name, createMapping)
      {
      }

      /// <summary>
      /// Wraps an existing stored collection, using createMapping for each item.
      /// </summary>
      public MappingCollection(PropertyCollection properties)
         : base(properties, createMapping)
      {
      }

      private static Mapping createMapping(PropertyCollection properties)
      {
         return new Mapping(properties);
      }
   }
}
