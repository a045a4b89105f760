/*
 * Stores how the source value's text should be treated, as a single value type kept in the
 * property collection named "FromText", the key Mapping uses to attach it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
   [Bindable(true)]
   public class MappingFromText : Propertied
   {
      #region Nested classes

      private static class Names
      {
         public const string FromText = "FromText";
         public const string ValueType = "ValueType";
      }
      #endregion

      [Bindable(true)]
      public MappingValueType ValueType()
      {
         // Falls back to MappingValueType.Default when no value type is stored.
         return Properties.EnumOrDefault(Names.ValueType, MappingValueType.Default);
      }

      public MappingFromText ValueType(MappingValueType valueType)
      {
         Properties.Enum(Names.ValueType, valueType);
         return this;
      }

      #region Construction

      public MappingFromText()
         : base(Names.FromText)
      {
      }

      public MappingFromText(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion
   }
}
