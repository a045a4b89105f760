/*
 * Command event that carries a form name, stored as a string under the "FormName" key of the
 * inherited property collection. The setter returns the event itself, so calls can be chained.
 */
using System;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.form
{
   public class FormCommandEvent : CommandEvent
   {

      public override string EventName => "FormCommand";

      public string FormName()
      {

         return Properties.String(FormCommandEventNames.FormName);
      }

      public FormCommandEvent FormName(string formName)
      {

         Properties.String(FormCommandEventNames.FormName, formName);
         return this;
      }

      public FormCommandEvent()
      {
      }

      public FormCommandEvent(PropertyCollection properties) : base(properties)
      {
      }

      /// <summary>
      /// Passes the hub path and partition id straight to the base. This class adds no state of its
      /// own.
      /// </summary>
      public FormCommandEvent(HubPath hubPath, long? domainPartitionId) : base(hubPath, domainPartitionId)
      {
      }

      private static class FormCommandEventNames
      {
         /// <summary>
         /// The key text is the constant's own name, "FormName".
         /// </summary>
         public const string FormName = nameof(FormName);
      }
   }
}
