/*
 * Converts GetRequest objects to and from XML. Reading sets the Id, then fills context parameters,
 * criteria and data source, each only when its element is present. Writing emits the same parts
 * and skips any that are null; context parameters are also skipped when they have no context. The
 * context parameter loader is static and shared by all instances, while the criteria and data
 * source loaders are built on each call with this loader's session.
 */
using alnevan.galnelio.context.loader;
using alnevan.galnelio.context;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.service.get.loader
{
    public class GetRequestLoader : LoaderBase<GetRequest>
    {
        private static ContextParameterCollectionLoader _contextParameterCollectionLoader;

        static GetRequestLoader()
        {
            _contextParameterCollectionLoader = new ContextParameterCollectionLoader();
        }

        public GetRequestLoader(SessionInstance session)
            : base("Get", "Gets", session)
        {
        }

        protected override void createFromXml(XElement getXml, GetRequest get)
        {
            get.Id = getXml.GetString("Id");

            var contextParamtersXml = getXml.Element("ContextParameters");
            if (contextParamtersXml != null)
            {
                get.ContextParameters = _contextParameterCollectionLoader.CreateFromXml(contextParamtersXml);
            }

            XElement criteria = getXml.Element("Criteria");
            if (criteria != null)
            {
                var dataSourceLoader = new DataSourceCriteriaLoader(Session);
                get.Criteria = dataSourceLoader.CreateFromXml(criteria);
            }
            // The data source comes either as a full DataSource element or, when that element is
            // absent, as a plain value read with GetString. The plain form yields a DataSource
            // named and referenced by that value; a null or empty value leaves DataSource unset.
            XElement dataSource = getXml.Element("DataSource");
            if (dataSource != null)
            {
                var dataSourceLoader = new DataSourceLoader(Session);
                get.DataSource = dataSourceLoader.CreateFromXml(dataSource);
            }
            else
            {
                string dataSourceString = getXml.GetString("DataSource");
                if (!string.IsNullOrEmpty(dataSourceString))
                {
                    get.DataSource = new DataSource(dataSourceString) { Ref = dataSourceString };
                }
            }

        }

        protected override void createXml(GetRequest get, XElement getXml)
        {
            getXml.SetValue("Id", get.Id);

            // Context parameters without any context are left out, so reading such XML leaves
            // ContextParameters unset.
            if (get.ContextParameters != null && get.ContextParameters.HasContext)
            {
                getXml.Add(_contextParameterCollectionLoader.CreateXml(get.ContextParameters, "ContextParameters"));
            }

            if (get.Criteria != null)
            {
                var dataSourceLoader = new DataSourceCriteriaLoader(Session);
                getXml.Add(dataSourceLoader.CreateXml(get.Criteria));
            }
            // The data source is always written through DataSourceLoader, so one read from the
            // plain value form is written back through the loader and not as that plain value.
            if (get.DataSource != null)
            {
                var dataSourceLoader = new DataSourceLoader(Session);
                getXml.Add(dataSourceLoader.CreateXml(get.DataSource));
            }
        }
    }
}
