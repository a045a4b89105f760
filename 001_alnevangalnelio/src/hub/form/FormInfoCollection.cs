/*
 * Property-backed collection of FormInfo items. The factory wraps each stored sub-collection in a
 * new FormInfo, whether the collection starts from a name or from existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.form
{
   public class FormInfoCollection : PropertiedCollection<FormInfo>
   {

      public FormInfoCollection(string name) : base(name, createFormInfo)
      {
      }

      public FormInfoCollection(PropertyCollection properties) : base(properties, createFormInfo)
      {
      }

      private static FormInfo createFormInfo(PropertyCollection properties)
      {
         return new FormInfo(properties);
      }
   }
}
