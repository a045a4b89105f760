/*
 * Item action that opens a view, with a string of parameters and an optional modal flag, all
 * stored in the property collection. The setters return the instance for chaining.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
   public class LegacyViewItemActionInfo : ItemActionInfo
   {
      /// <summary>
      /// Private, so these keys are known only inside this class.
      /// </summary>
      private static class Names
      {
         public const string LegacyViewItemActionInfo = nameof(LegacyViewItemActionInfo);
         public const string View = nameof(View);
         public const string Parameters = nameof(Parameters);
         public const string IsModal = nameof(IsModal);
      }

      /// <summary>
      /// Parameters are kept as one raw string. Any parsing is left to whoever reads it.
      /// </summary>
      public string Parameters()
      {

         return Properties.String(Names.Parameters);
      }

      public LegacyViewItemActionInfo Parameters(string parameters)
      {

         Properties.String(Names.Parameters, parameters);
         return this;
      }


      public string View()
      {

         return Properties.String(Names.View);
      }

      public LegacyViewItemActionInfo View(string view)
      {

         Properties.String(Names.View, view);
         return this;
      }
      public bool? IsModal()
      {
         // Null when unset. No default is applied here.
         return Properties.BoolOrDefault(Names.IsModal);
      }

      public LegacyViewItemActionInfo IsModal(bool? isModal)
      {

         Properties.Bool(Names.IsModal, isModal);
         return this;
      }
      public LegacyViewItemActionInfo() : base(Names.LegacyViewItemActionInfo)
      {
      }

      public LegacyViewItemActionInfo(PropertyCollection properties) : base(properties)
      {
      }


   }
}
