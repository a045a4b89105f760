/*
 * Records where a mapping's context comes from: a context-source type, plus an ancestor level for
 * sources that walk up a hierarchy. Both values live in the property collection named
 * "ContextSource", the same key Mapping uses to attach it.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
   [Bindable(true)]
   public class MappingContextSource : Propertied
   {
      #region Constants
      private static class Names
      {
         public const string ContextSource = "ContextSource";
      }
      #endregion

      [Bindable(true)]
      public MappingContextSourceType? Type()
      {
         // Returns null rather than a default when no type is stored.
         return Properties.EnumOrNull<MappingContextSourceType>("Type");
      }

      public MappingContextSource Type(MappingContextSourceType type)
      {
         Properties.Enum("Type", type);
         return this;
      }

      [Bindable(true)]
      public int? AncestorLevel()
      {
         // The result is nullable when nothing is stored; the setter takes a plain int, so this
         // class cannot clear the value.
         return Properties.IntOrDefault("AncestorLevel");
      }

      public MappingContextSource AncestorLevel(int ancestorLevel)
      {
         Properties.Int("AncestorLevel", ancestorLevel);
         return this;
      }

      #region Construction

      public MappingContextSource()
         : base(Names.ContextSource)
      {
      }

      public MappingContextSource(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion
   }
}
