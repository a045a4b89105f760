/*
 * Property-backed collection of OperationInfo items. The factory turns each stored sub-collection
 * into an OperationInfo, both for a new named collection and for one built over existing
 * properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.form
{
   public class OperationInfoCollection : PropertiedCollection<OperationInfo>
   {

      public OperationInfoCollection(string name) : base(name, createOperationInfo)
      {
      }

      public OperationInfoCollection(PropertyCollection properties) : base(properties, createOperationInfo)
      {
      }

      private static OperationInfo createOperationInfo(PropertyCollection properties)
      {
         return new OperationInfo(properties);
      }
   }
}
