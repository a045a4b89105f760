/*
 * Holds four output settings of a mapping, one target count and one total execution count for each
 * direction, all kept as strings in the property collection named "MappingOutput". Each accessor
 * pair reads or writes a single key directly, and the class does not parse or check the values.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
   [Bindable(true)]
   public class MappingOutput : Propertied
   {
      #region Nested classes

      private static class Names
      {
         /// <summary>
         /// The collection name here is "MappingOutput", while Mapping attaches this wrapper under
         /// its own Output key.
         /// </summary>
         public const string MappingOutput = "MappingOutput";
         public const string FromTargetCount = "FromTargetCount";
         public const string FromTotalExecutionCount = "FromTotalExecutionCount";
         public const string ToSourceCount = "ToSourceCount";
         public const string ToTotalExecutionCount = "ToTotalExecutionCount";
      }
      #endregion

      [Bindable(true)]
      public string FromTargetCount()
      {
         // Returned as stored, which may be null when not set.
         return Properties.String(Names.FromTargetCount);
      }

      /// <summary>
      /// Any string is accepted; it is not checked as a number.
      /// </summary>
      public MappingOutput FromTargetCount(string value)
      {
         Properties.String(Names.FromTargetCount, value);
         return this;
      }

      [Bindable(true)]
      public string FromTotalExecutionCount()
      {
         return Properties.String(Names.FromTotalExecutionCount);
      }

      public MappingOutput FromTotalExecutionCount(string value)
      {
         Properties.String(Names.FromTotalExecutionCount, value);
         return this;
      }

      [Bindable(true)]
      public string ToSourceCount()
      {
         return Properties.String(Names.ToSourceCount);
      }

      public MappingOutput ToSourceCount(string value)
      {
         Properties.String(Names.ToSourceCount, value);
         return this;
      }

      [Bindable(true)]
      public string ToTotalExecutionCount()
      {
         return Properties.String(Names.ToTotalExecutionCount);
      }

      public MappingOutput ToTotalExecutionCount(string value)
      {
         Properties.String(Names.ToTotalExecutionCount, value);
         return this;
      }

      #region Construction

      public MappingOutput()
         : base(Names.MappingOutput)
      {
      }

      public MappingOutput(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion
   }
}
