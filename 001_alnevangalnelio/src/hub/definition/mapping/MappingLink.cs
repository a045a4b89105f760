/*
 * Describes a link between two paths, with From and To stored as strings and a flag for whether
 * the link is recursive. Plain accessors read and write the values directly in the property
 * collection named "MappingLink".
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.mapping
{
   [Bindable(true)]
   public class MappingLink : Propertied
   {
      #region Nested classes

      private static class Names
      {
         public const string MappingLink = "MappingLink";
         public const string From = "From";
         public const string To = "To";
         public const string IsRecursive = "IsRecursive";
      }
      #endregion

      [Bindable(true)]
      [PathEditor]
      public string From()
      {
         return Properties.String(Names.From);
      }

      public MappingLink From(string from)
      {
         Properties.String(Names.From, from);
         return this;
      }

      [Bindable(true)]
      [PathEditor]
      public string To()
      {
         return Properties.String(Names.To);
      }

      public MappingLink To(string to)
      {
         Properties.String(Names.To, to);
         return this;
      }

      [Bindable(true)]
      public bool IsRecursive()
      {
         // A missing or null flag counts as not recursive.
         return Properties.BoolOrDefault(Names.IsRecursive) ?? false;
      }

      /// <summary>
      /// Accepts null, which the getter then reads as false.
      /// </summary>
      public MappingLink IsRecursive(bool? doNotMapInternals)
      {
         Properties.Bool(Names.IsRecursive, doNotMapInternals);
         return this;
      }

      #region Construction

      public MappingLink()
         : base(Names.MappingLink)
      {
      }

      public MappingLink(PropertyCollection properties)
         : base(properties)
      {
      }
      #endregion
   }
}
