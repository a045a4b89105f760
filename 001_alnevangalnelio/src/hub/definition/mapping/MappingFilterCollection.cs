/*
 * Holds an ordered set of MappingFilter items in a property collection, wrapping each stored item
 * as a MappingFilter.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
   public class MappingFilterCollection : PropertiedCollection<MappingFilter>
   {
      /// <summary>
      /// Starts a new filter collection under the given name.
      /// </summary>
      public MappingFilterCollection(string name)
         : base(name, createMappingFilter)
      {
      }

      /// <summary>
      /// Wraps an existing stored collection, using createMappingFilter for each item.
      /// </summary>
      public MappingFilterCollection(PropertyCollection properties)
         : base(properties, createMappingFilter)
      {
      }

      private static MappingFilter createMappingFilter(PropertyCollection properties)
      {
         return new MappingFilter(properties);
      }
   }
}
