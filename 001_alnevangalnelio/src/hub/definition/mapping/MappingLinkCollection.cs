/*
 * Holds an ordered set of MappingLink items in a property collection, wrapping each stored item as
 * a MappingLink.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
   public class MappingLinkCollection : PropertiedCollection<MappingLink>
   {
      /// <summary>
      /// Starts a new link collection under the given name.
      /// </summary>
      public MappingLinkCollection(string name)
         : base(name, createMappingLink)
      {
      }

      /// <summary>
      /// Wraps an existing stored collection, using createMappingLink for each item.
      /// </summary>
      public MappingLinkCollection(PropertyCollection properties)
         : base(properties, createMappingLink)
      {
      }

      private static MappingLink createMappingLink(PropertyCollection properties)
      {
         return new MappingLink(properties);
      }
   }
}
