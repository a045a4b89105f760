/*
 * One operation offered on a form: a name, a label, an optional validation flag, and optional
 * enable and visibility conditions. The strings and the flag live in the property collection. Each
 * condition is kept as a one-item ConditionCollection under its own key, and onPropertiesSet
 * rebuilds those collections when the object is created from properties.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.form
{
   public class OperationInfo : Propertied
   {
      private static class Names
      {
         public const string OperationInfo = nameof(OperationInfo);
         public const string Name = nameof(Name);
         public const string Label = nameof(Label);
         public const string DisableValidation = nameof(DisableValidation);
         public const string EnabledWhen = nameof(EnabledWhen);
         public const string VisibleWhen = nameof(VisibleWhen);

      }

      public string Name()
      {

         return Properties.String(Names.Name);
      }

      public OperationInfo Name(string name)
      {

         Properties.String(Names.Name, name);
         return this;
      }

      public string Label()
      {

         return Properties.String(Names.Label);
      }

      public OperationInfo Label(string label)
      {

         Properties.String(Names.Label, label);
         return this;
      }

      public bool? DisableValidation()
      {
         // Null when unset. No default is applied, so callers decide what a missing value means.
         return Properties.BoolOrDefault(Names.DisableValidation);
      }

      public OperationInfo DisableValidation(bool? disableValidation)
      {

         Properties.Bool(Names.DisableValidation, disableValidation);
         return this;
      }

      /// <summary>
      /// Holds at most one condition when set through the setter, and the getter reads only the
      /// first item.
      /// </summary>
      private ConditionCollection _enabledWhen;

      public Condition EnabledWhen()
      {

         return _enabledWhen?.FirstOrDefault();
      }

      /// <summary>
      /// Clears the old condition first, so passing null removes it. The collection is created only
      /// when a non-null condition arrives. Example: set A, then B, and the getter returns B; then
      /// set null and it returns null.
      /// </summary>
      public OperationInfo EnabledWhen(Condition enabledWhen)
      {
         _enabledWhen?.Clear();
         if (enabledWhen != null)
         {
            if (_enabledWhen == null)
            {
               _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
            }

            _enabledWhen.Add(enabledWhen);
         }

         return this;
      }

      private ConditionCollection _visibleWhen;

      public Condition VisibleWhen()
      {

         return _visibleWhen?.FirstOrDefault();
      }

      /// <summary>
      /// Follows the same replace-or-clear rule as EnabledWhen, under the "VisibleWhen" key.
      /// </summary>
      public OperationInfo VisibleWhen(Condition visibleWhen)
      {
         _visibleWhen?.Clear();  
         if (visibleWhen != null)
         {
            if (_visibleWhen == null)
            {
               _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
            }

            _visibleWhen.Add(visibleWhen);
         }

         return this;
      }

      public OperationInfo() : base(Names.OperationInfo)
      {
      }

      public OperationInfo(PropertyCollection properties) : base(properties)
      {

      }

      /// <summary>
      /// Conditions found in the properties replace the fields. Absent keys leave the fields as
      /// they are.
      /// </summary>
      protected override void onPropertiesSet()
      {

         base.onPropertiesSet();
         var enabledWhenProperties = Properties.Properties(Names.EnabledWhen);
         if (enabledWhenProperties != null)
            _enabledWhen = new ConditionCollection(enabledWhenProperties);

         var visibleWhenProperties = Properties.Properties(Names.VisibleWhen);
         if (visibleWhenProperties != null)
            _visibleWhen = new ConditionCollection(visibleWhenProperties);

      }
   }
}
