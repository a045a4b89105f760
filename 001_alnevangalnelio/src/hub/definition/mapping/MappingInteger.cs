/*
 * Holds the integer settings of a mapping, currently only an increment, in the property collection
 * named "Integer", the key Mapping uses to attach it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
   [Bindable(true)]
   public class MappingInteger : Propertied
   {
      #region Nested classes

      private static class Names
      {
         public const string Integer = "Integer";
         public const string Increment = "Increment";
      }
      #endregion

      public MappingInteger() : base(Names.Integer)
      {
      }

      public MappingInteger(PropertyCollection properties) : base(properties)
      {
      }

      [Bindable(true)]
      public string Increment()
      {
         // The increment is kept as a string and is not parsed or checked as a number here.
         return Properties.String(Names.Increment);
      }

      public MappingInteger Increment(string increment)
      {
         Properties.String(Names.Increment, increment);
         return this;
      }
   }
}
