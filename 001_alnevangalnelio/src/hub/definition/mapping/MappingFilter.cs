/*
 * Describes a mapping filter as a path plus at most one condition. The path is also the display
 * label for the filter. The condition sits in a nested collection under the Condition key, and
 * onPropertiesSet rebuilds it from that collection when the properties are set.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.mapping
{
   [Bindable(true)]
   public class MappingFilter : Propertied
   {
      #region Nested classes

      private static class Names
      {
         public const string MappingFilter = "MappingFilter";
         public const string Condition = "Condition";
         public const string Path = "Path";
      }
      #endregion

      #region Fields

      /// <summary>
      /// Created on demand by the setter, or rebuilt by onPropertiesSet.
      /// </summary>
      private ConditionCollection _conditions;

      #endregion

      [Bindable(true)]
      public Condition Condition()
      {
         var c = _conditions;
         return c == null ? null : c.FirstOrDefault();
      }

      /// <summary>
      /// Clears before adding, so a filter holds at most one condition this way; passing null
      /// leaves the collection empty, and the getter then returns null.
      /// </summary>
      public MappingFilter Condition(Condition condition)
      {
         _conditions?.Clear();
         if (condition != null)
         {
            if (_conditions == null)
               _conditions = new ConditionCollection(Properties.New(Names.Condition));

            _conditions.Add(condition);
         }
         return this;
      }

      [Bindable(true)]
      [PathEditor]
      [DisplayLabel]
      public string Path()
      {
         // Returned as stored, which may be null.
         return Properties.String(Names.Path);
      }

      public MappingFilter Path(string path)
      {
         Properties.String(Names.Path, path);
         return this;
      }

      #region Construction

      public MappingFilter()
         : base(Names.MappingFilter)
      {
      }

      public MappingFilter(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      /// <summary>
      /// Rebuilds the condition wrapper only when a Condition collection exists; if none does, the
      /// field is left as it was.
      /// </summary>
      protected override void onPropertiesSet()
      {
         base.onPropertiesSet();

         var conditions = Properties.Properties(Names.Condition);
         if (conditions != null)
            _conditions = new ConditionCollection(conditions);
      }
   }
}
