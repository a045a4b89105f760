/*
 * Describes showing a form. The form name and a load defaults flag live in the property
 * collection. An optional PartsReference is cached and stored under the PartReference key, and
 * onPropertiesSet rebuilds it from that key. Name exposes the form name to binding under a form
 * editor, and both it and FormName read the same key.
 */
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class FormDirective : Directive, IAppPartReference, IPropertied
    { 
        public static class Names
        {
            public const string Form = "Form";
            public const string FormName = "FormName";
            public const string LoadDefaults = "LoadDefaults";
        }

        public string FormName()
        {
            return Properties.String(Names.FormName);
        }

        public FormDirective FormName(string formName)
        {
            Properties.String(Names.FormName, formName);
            return this;
        }

        [Bindable(true), FormEditor]
        public string Name()
        {
            return FormName();
        }

        /// <summary>
        /// Defaults to true when unset, unlike the flags on EventDirective, which default to false.
        /// </summary>
        [Bindable(true)]
        public bool LoadDefaults()
        {
            return Properties.BoolOrDefault(Names.LoadDefaults, true).Value;
        }

        public FormDirective LoadDefaults(bool loadDefaults)
        {
            Properties.Bool(Names.LoadDefaults, loadDefaults);
            return this;
        }

        public PartsReference PartReference()
        {
            return _partReference;
        }

        /// <summary>
        /// Writes the reference's properties and caches it; null passes null as the value and
        /// clears the cache.
        /// </summary>
        public FormDirective PartReference(PartsReference partReference)
        {
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;

            return this;
        }

        /// <summary>
        /// Rebuilds the cached reference only when a PartReference child is stored.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var parts = Properties.Properties("PartReference");

            if (parts != null)
                _partReference = new PartsReference(parts);
        }

        PartsReference _partReference;

        public FormDirective() : base(Names.Form) { }
        public FormDirective(PropertyCollection properties) : base(properties) { }
    }
}
