/*
 * Typed collection of create-partition requests: the shared PropertiedCollection base stores the
 * items and uses createCreatePartitionInfo to turn each stored property set back into a
 * CreatePartitionInfo.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
   public class CreatePartitionInfoCollection : PropertiedCollection<CreatePartitionInfo>
   {
      public CreatePartitionInfoCollection(string name)
         : base(name, createCreatePartitionInfo)
      {
      }

      public CreatePartitionInfoCollection(PropertyCollection properties)
         : base(properties, createCreatePartitionInfo)
      {
      }

      private static CreatePartitionInfo createCreatePartitionInfo(PropertyCollection properties)
      {
         return new CreatePartitionInfo(properties);
      }
   }
}
