/*
 * Defines a data-source report that also holds an ordered collection of ExternalAppRef items,
 * stored under the nested "AppRefs" properties. The collection is created lazily by AppRef or
 * Prepare and is rebuilt from saved properties in onPropertiesSet. Until then, AppRefs returns a
 * shared empty sequence.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.datasource;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.reporting.external
{
    [Bindable(true)]
    [HideProperty("AppRefs")]
    public sealed class ExternalReport : DataSourceReport
    {
        private PropertiedCollection<ExternalAppRef> _appRefs = null;

        public ExternalReport()
            : base("ExternalReport")
        {
        }

        public ExternalReport(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public IOrdered<ExternalAppRef> AppRefs()
        {
            // Returns the shared empty ordered sequence when no collection exists yet, so callers
            // never get null.
            return _appRefs ?? OrderedHelper<ExternalAppRef>.Empty;
        }

        public ExternalReport AppRef(ExternalAppRef appRef)
        {
            // Makes sure the backing collection and its "AppRefs" property node exist before the
            // first add.
            createAppRefs();

            _appRefs.Add(appRef);
            return this;
        }

        /// <summary>
        /// Hides the base DataSources with the same backing field, adding a collection attribute
        /// that limits its item types to LegacyDataSource and DataSourceReference.
        /// </summary>
        [Bindable(true)]
        [IsCollection(CollectionFilterTypes = new[] { typeof(LegacyDataSource), typeof(DataSourceReference) })]
        public new IOrdered<DataSourceBase> DataSources()
        {
            return _dataSources ?? OrderedHelper<DataSourceBase>.Empty;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var appRefsProp = Properties.Properties("AppRefs");
            if (appRefsProp != null) _appRefs = new PropertiedCollection<ExternalAppRef>(appRefsProp);
        }

        private void createAppRefs()
        {
            // Creates the collection only once, so repeated calls keep the items already added.
            if (_appRefs == null) _appRefs = new PropertiedCollection<ExternalAppRef>(Properties.New("AppRefs"));
        }

        protected override void Prepare()
        {
            base.Prepare();

            // Runs after base preparation so the report always has an AppRefs collection, even one
            // left empty.
            createAppRefs();
        }
    }
}
