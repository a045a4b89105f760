/*
 * Stores a named external application reference in a property collection; its fluent setters
 * return the instance for chaining. The entity schemas are kept both as a typed field and as
 * nested properties under "AppEntitySchemas". When the object is loaded from a collection,
 * onPropertiesSet rebuilds the typed field from those stored properties.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.kpi.domain.reports;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.external
{
    [Bindable(true)]
    public sealed class ExternalAppRef : Propertied
    {
        private AppEntitySchemas _appEntitySchemas = null;

        public ExternalAppRef()
            : base("ExternalAppRef")
        {
        }

        public ExternalAppRef(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public ExternalAppRef Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public AppEntitySchemas AppEntitySchemas()
        {
            return _appEntitySchemas;
        }

        /// <summary>
        /// Updates the typed field and the backing properties together, so saved state and
        /// in-memory state agree. A null argument stores null properties.
        /// </summary>
        public ExternalAppRef AppEntitySchemas(AppEntitySchemas appEntitySchemas)
        {
            _appEntitySchemas = appEntitySchemas;
            Properties.Properties("AppEntitySchemas", appEntitySchemas?.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // When there are no nested schema properties, the typed field keeps its current value.
            var appEntitySchemasProp = Properties.Properties("AppEntitySchemas");
            if (appEntitySchemasProp != null) _appEntitySchemas = new AppEntitySchemas(appEntitySchemasProp);
        }
    }
}
