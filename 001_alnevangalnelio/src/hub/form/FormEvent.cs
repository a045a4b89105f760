/*
 * Hub event that describes a form. It holds a FormInfo and an optional list of start parameters,
 * keeping each in a field and also as a nested property collection, so the event can be rebuilt
 * from properties alone. The setters write both places. onPropertiesSet rebuilds the fields from
 * the "FormInfo" and "StartParameters" sub-collections. The event label joins the hub path and the
 * form name.
 */
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.hub.form
{
   public class FormEvent : HubEvent<FormEvent>
   {
      private static class Names
      {
         public const string FormEvent = nameof(FormEvent);
         public const string FormInfo = nameof(FormInfo);

      }

      public override string EventName => "Form";

      private definition.form.Form _form;

      private FormInfo _formInfo;
      public FormInfo Info()
      {

         return _formInfo;
      }
      /// <summary>
      /// Keeps the field and the "FormInfo" sub-collection in step. Passing null clears the field
      /// and hands null on as the sub-collection.
      /// </summary>
      public FormEvent Info(FormInfo info)
      {
         _formInfo = info;
         Properties.Properties(Names.FormInfo, info?.Properties);
         return this;
      }

      private PropertiedCollection<ParameterPropertied> _startParameters;

      /// <summary>
      /// Never returns null: when no parameters were set, an empty sequence is returned.
      /// </summary>
      public IEnumerable<ParameterPropertied> StartParameters()
      {
         return _startParameters ?? Enumerable.Empty<ParameterPropertied>();
      }

      /// <summary>
      /// Builds a fresh "StartParameters" collection and adds every given parameter. A null
      /// argument throws when the foreach enumerates it.
      /// </summary>
      public FormEvent StartParameters(IEnumerable<ParameterPropertied> parameters)
      {
         _startParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("StartParameters"));
         foreach (var parameter in parameters)
         {
            _startParameters.Add(parameter);
         }
         return this;
      }

      /// <summary>
      /// Appends one parameter, creating the "StartParameters" collection on first use, so single
      /// adds accumulate.
      /// </summary>
      public FormEvent StartParameter(ParameterPropertied parameter)
      {

         if(_startParameters == null)
         {
            _startParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("StartParameters"));
         }
          _startParameters.Add(parameter);
         return this;
      }

      public FormEvent() : base(Names.FormEvent)
      {
      }
      public FormEvent(HubPath hubPath) : base(Names.FormEvent, hubPath)
      {

      }

      public FormEvent(PropertyCollection properties) : base(properties)
      {

      }

      public override string GetEventLabel()
      {

         // Either part may be null and then prints as empty; for example, path "a/b" with no info
         // gives "a/b-".
         return $"{HubPath()?.ToString()}-{Info()?.Name()}";
      }
      
      protected override void onPropertiesSet()
      {

         base.onPropertiesSet();
         // Only nested objects need rebuilding here, because everything else is read straight from
         // the property collection.
         var formInfoProperties =Properties.Properties(Names.FormInfo);
         if (formInfoProperties != null)
            _formInfo= new FormInfo(formInfoProperties);

            // Start parameters are restored independently of the form info. If a key is absent,
            // its field keeps its current value.
            var startParametersProperties = Properties.Properties("StartParameters");
         if (startParametersProperties != null)
         {
            _startParameters = new PropertiedCollection<ParameterPropertied>(startParametersProperties);
         }
      }

   }
}
