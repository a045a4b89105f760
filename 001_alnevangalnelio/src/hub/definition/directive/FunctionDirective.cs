/*
 * Names a function to call and may carry a PartsReference. The name is a string under the Name
 * key. The reference is kept as a cached object plus its properties under PartReference, and
 * onPropertiesSet restores it after the base hook runs.
 */
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class FunctionDirective : Directive, IAppPartReference, IPropertied
    {
        public static class Names
        {
            public const string Function = "Function";
            public const string Name = "Name";
        }

        public FunctionDirective() : base(Names.Function) { }
        public FunctionDirective(PropertyCollection properties) : base(properties) { }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public FunctionDirective Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public PartsReference PartReference()
        {
            return _partReference;
        }

        /// <summary>
        /// Keeps the stored properties and the cached object in step; null clears the cache and
        /// passes null as the value.
        /// </summary>
        public FunctionDirective PartReference(PartsReference partReference)
        {
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;

            return this;
        }

        /// <summary>
        /// Leaves the cached reference unchanged when no PartReference child is stored.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var parts = Properties.Properties("PartReference");

            if (parts != null)
                _partReference = new PartsReference(parts);
        }

        PartsReference _partReference;
    }
}
