/*
 * Commands event that carries a form name under the "FormName" key of its property collection, the
 * same way as the single-command event. The setter returns the instance so calls can be chained.
 */
using System;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.form
{
   public class FormCommandsEvent : CommandsEvent
   {
      public FormCommandsEvent FormName(string formName)
      {

         Properties.String(FormCommandEventNames.FormName, formName);
         return this;
      }

      public string FormName()
      {

         return Properties.String(FormCommandEventNames.FormName);
      }

      /// <summary>
      /// With no path given, the hub path is the fixed text "CommandsEvent".
      /// </summary>
      public FormCommandsEvent() : base((HubPath)"CommandsEvent")
      {
      }

      public FormCommandsEvent(HubPath hubPath) : base(hubPath)
      {
      }

      public FormCommandsEvent(PropertyCollection properties) : base(properties)
      {
      }

      public new static class FormCommandEventNames
      {
         public const string FormName = nameof(FormName);
      }
   }
}
