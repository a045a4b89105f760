/*
 * Item action that views a file, storing only its path as a string under the "Path" key. The
 * setter returns the instance for chaining.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
   public class ViewFileItemActionInfo : ItemActionInfo
   {
      private static class Names
      {
         public const string Path = nameof(Path);
         public const string ViewFileItemActionInfo = nameof(ViewFileItemActionInfo);
      }

      public string Path()
      {

         return Properties.String(Names.Path);
      }

      public ViewFileItemActionInfo Path(string path)
      {

         Properties.String(Names.Path, path);
         return this;
      }
      /// <summary>
      /// The property collection is named after the class, "ViewFileItemActionInfo".
      /// </summary>
      public ViewFileItemActionInfo() : base(Names.ViewFileItemActionInfo)
      {
      }

      public ViewFileItemActionInfo(PropertyCollection properties) : base(properties)
      {
      }


   }
}
