/*
 * Typed collection of partition descriptions whose createPartitionInfo factory turns each stored
 * property set back into a PartitionInfo, so items rebuilt from properties are plain PartitionInfo
 * objects.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
   public class PartitionInfoCollection : PropertiedCollection<PartitionInfo>
   {
      public PartitionInfoCollection(string name)
         : base(name, createPartitionInfo)
      {
      }

      public PartitionInfoCollection(PropertyCollection properties)
         : base(properties, createPartitionInfo)
      {
      }

      private static PartitionInfo createPartitionInfo(PropertyCollection properties)
      {
         return new PartitionInfo(properties);
      }
   }
}
