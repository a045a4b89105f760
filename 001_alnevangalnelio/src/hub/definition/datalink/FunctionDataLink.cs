/*
 * Describes a data link that refers to an app part through a PartsReference and carries a name. It
 * exposes the reference through IAppPartReference, so DataLinkCollection.ReplacePart can find it
 * by matching app name and part name.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    /// <summary>
    /// Dynamically calls and executes a function map to execute a function
    /// </summary>
    [Bindable(true)]
    public class FunctionDataLink : DataLink, IAppPartReference
    {
        public static class Names
        {
            public const string Function = "Function";
            public const string Name = "Name";
        }

        /// <summary>
        /// Cached wrapper over the stored PartReference child. The setter and onPropertiesSet keep
        /// it in step with the properties.
        /// </summary>
        PartsReference _partReference;
        public FunctionDataLink()
            : base("Function")
        {
        }

        public FunctionDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public string Name() { return Properties.String("Name"); }
        public FunctionDataLink Name(string name) { Properties.String("Name", name); return this; }

        
        public PartsReference PartReference()
        {
            return _partReference;
        }

        public FunctionDataLink PartReference(PartsReference partReference)
        {
            // Writes the child properties before caching, so the reference is persisted as well as
            // held in the field. A null argument passes null to the property store.
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;
            return this;
        }
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var properties = Properties.Properties("PartReference");

            if (properties != null)
            {
                _partReference = new alnevan.galnelio.app.parts.PartsReference(properties);
            }
            
        }
    }
}
