namespace alnevan.galnelio.app.supplement;

/**
 * UpdateHubDef - configure HubDef (Process or Cabinet) during application of a Supplement
 */
using System;
using alnevan.galnelio;
using alnevan.galnelio.property;
/// <summary>
/// A HubDef under the property name "Update", for changing an existing HubDef and not for defining
/// a new one.
/// </summary>
public class UpdateHubDef : HubDef
{
   internal class Names
   {
      public const String Update = "Update";
   }

   public UpdateHubDef(): base(Names.Update) { }
  
   public UpdateHubDef(PropertyCollection properties) : base(properties) { }

}
