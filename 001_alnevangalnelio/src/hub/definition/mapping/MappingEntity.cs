/*
 * Describes the entity part of a mapping as a filter path and at most one condition. The condition
 * sits in a nested collection under the Condition key, and onPropertiesSet rebuilds it from that
 * collection when the properties are set.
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
	public class MappingEntity : Propertied
	{
		#region Nested classes

		private static class Names
		{
         public const string MappingEntity = "MappingEntity";
         public const string Condition = "Condition";
         public const string FilterPath = "FilterPath";
		}
		#endregion

      #region Fields

      /// <summary>
      /// Created on demand by the setter, or rebuilt by onPropertiesSet.
      /// </summary>
      private ConditionCollection _condition;

      #endregion

      [Bindable(true)]
      public Condition Condition()
      {
         var c = _condition;
         return c == null ? null : c.FirstOrDefault();
      }

      /// <summary>
      /// Clears any existing condition first, so the collection never holds more than one through
      /// this setter; null leaves it empty, and the getter then returns null.
      /// </summary>
      public MappingEntity Condition(Condition condition)
      {
         _condition?.Clear();
         if (condition != null)
         {
            if (_condition == null)
               _condition = new ConditionCollection(Properties.New(Names.Condition));

            _condition.Add(condition);
         }
         return this;
      }

      [Bindable(true)]
      [PathEditor]
      public string FilterPath()
      {
         return Properties.String(Names.FilterPath);
      }

      /// <summary>
      /// Stored as a plain string under FilterPath; no check is made here that it is a valid path.
      /// </summary>
      public MappingEntity FilterPath(string filterPath)
      {
         Properties.String(Names.FilterPath, filterPath);
         return this;
      }

      #region Construction

      public MappingEntity()
         : base(Names.MappingEntity)
      {
      }

      public MappingEntity(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      /// <summary>
      /// Rebuilds the condition wrapper only when a Condition collection is stored; if none is
      /// stored, the field is left as it was.
      /// </summary>
      protected override void onPropertiesSet()
      {
         base.onPropertiesSet();

         var conditions = Properties.Properties(Names.Condition);
         if (conditions != null)
            _condition = new ConditionCollection(conditions);
      }
   }
}
