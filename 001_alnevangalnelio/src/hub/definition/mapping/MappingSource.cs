/*
 * Holds a source path for a mapping in the property collection named "Source", which matches the
 * key Mapping uses to attach it; this path is separate from Mapping's own FromPath.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
	public class MappingSource : Propertied
	{
      #region Nested classes

      private static class Names
      {
         public const string Source = "Source";
         public const string FromPath = "FromPath";
      }
      #endregion

      [Bindable(true)]
      public string FromPath()
      {
         // Reads the FromPath stored inside this nested Source collection.
         return Properties.String(Names.FromPath);
      }

      public MappingSource FromPath(string fromPath)
      {
         Properties.String(Names.FromPath, fromPath);
         return this;
      }

      #region Construction

      public MappingSource()
         : base(Names.Source)
      {
      }

      public MappingSource(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion
   }
}
