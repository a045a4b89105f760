/*
 * Element names shared by DataFieldCollectionLoader: one DataFields wrapper holding DataField
 * elements.
 */
namespace alnevan.galnelio.data.loader
{
   public class DataFieldCollectionXml
   {
      public const string DataFields = "DataFields";
      public const string DataField = "DataField";
      
      public DataFieldCollectionXml()
      {

      }

   }
}
