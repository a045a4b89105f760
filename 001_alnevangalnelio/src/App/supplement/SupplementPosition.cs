namespace alnevan.galnelio.app.supplement;

using System;
using alnevan.galnelio;
using alnevan.galnelio.property;

/**
 * Position is a common property used by new members of supplemented
 * collections to indicate their position relative to other members of
 * the collection
 *
 * Typical JSON for a Field of a HubDef Log:
 *
 *  {
 *    // Specify position relative to other Fields in the Log
 *    "Position" : {
 *       "Type" : [ "Start" | "End" | "Named" ],
 *       "Named" : "Name"
 *    },
 *
 * "Position":<br/>
 * {
 *    "Type" : "Named",
 *       "Named" : "ProcessTask"
 * }
 */
public class SupplementPosition : alnevan.galnelio.property.Propertied
{
   private const String _position = "Position";
   /// <summary>
   /// Gives null when "Type" is absent, so callers must tell "no position given" apart from Start,
   /// End or Named.
   /// </summary>
   public SupplementPositionType? Type() => Properties.EnumOrNull<SupplementPositionType>("Type");

   public SupplementPosition Type(SupplementPositionType? type)
   {
      Properties.Enum<SupplementPositionType?>("Type", type);
      return this;
   }


   /// <summary>
   /// This is used only when Type is Named, and it holds the name of the sibling the new member is
   /// placed relative to, e.g. "ProcessTask".
   /// </summary>
   public String Named() => Properties.String("Named");

   public SupplementPosition Named(String named)
   {
      Properties.String("Named", named);
      return this;
   }

   /// <summary>
   /// The property name is always "Position", the key a member reads its position from.
   /// </summary>
   public SupplementPosition() : base(_position) { }
   public SupplementPosition(PropertyCollection properties) : base(properties) { }
}
