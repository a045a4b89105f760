/*
 * Item action that opens an item view, storing path, view and action as strings under keys named
 * after themselves. The setters return the instance for chaining.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
   public class ItemViewItemActionInfo : ItemActionInfo
   {
      
      public string Path()
      {

         return Properties.String(Names.Path);
      }

      public ItemViewItemActionInfo Path(string path)
      {

         Properties.String(Names.Path, path);
         return this;
      }


      public string View()
      {

         return Properties.String(Names.View);
      }

      public ItemViewItemActionInfo View(string view)
      {

         Properties.String(Names.View, view);
         return this;
      }

      public string Action()
      {
         return Properties.String(Names.Action);
      }

      public ItemViewItemActionInfo Action(string action)
      {

         Properties.String(Names.Action, action);
         return this;
      }

      public ItemViewItemActionInfo() : base(Names.ItemViewItemActionInfo)
      {
      }

      public ItemViewItemActionInfo(PropertyCollection properties) : base(properties)
      {
      }

      /// <summary>
      /// Public, so other code can use the same keys. Each key's text equals the constant's own
      /// name, for example "Path".
      /// </summary>
      public static class Names
      {
         public const string ItemViewItemActionInfo = nameof(ItemViewItemActionInfo);
         public const string View = nameof(View);
         public const string Path = nameof(Path);
         public const string Action = nameof(Action);
      }

   }
}
