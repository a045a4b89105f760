/*
 * Loads and saves a ParameterCollection as XML. It reads either the compact name=value string form
 * or a list of Parameter elements, handing each element to a ParameterLoader built with the same
 * session. On write it picks the string form unless some parameter has conditions, since that
 * string carries only names and values.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.parameter.loader
{
    public class ParameterCollectionLoader : LoaderBase<ParameterCollection>
    {
        private ParameterLoader _parameterLoader;

        public ParameterCollectionLoader() : base("Parameters", "Parameters")
        {
            _parameterLoader = new ParameterLoader();
        }

        public ParameterCollectionLoader(SessionInstance session) : base("Parameters", "Parameters", session)
        {
            _parameterLoader = new ParameterLoader(session);
        }

        protected ParameterCollectionLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName)
        {
            _parameterLoader = new ParameterLoader();
        }

        protected ParameterCollectionLoader(string singularXmlName, string pluralXmlName, SessionInstance session)
            : base(singularXmlName, pluralXmlName, session)
        {
            _parameterLoader = new ParameterLoader(session);
        }

        public ParameterCollection CreateFromParentXml(XElement parentXml, XName elementName)
        {
            // check for string
            if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return ParameterHelper.CreateParameters(parentXml.GetString(elementName));
            }

            // check for xml
            if (parentXml.Element(elementName) != null)
            {
                return CreateFromXml(parentXml.Element(elementName));
            }

            return new ParameterCollection();
        }

        public void CreateInParentXml(XElement parentXml, XName elementName, ParameterCollection parameters)
        {
            // An empty collection writes nothing, and reading that back through
            // CreateFromParentXml gives an empty collection.
            if (parameters.Count == 0)
            {
                return; // nothing to create
            }

            // Reading When creates an empty list on each parameter that has none, as a side effect
            // of the Parameter getter.
            if (parameters.Any(p => (p.When.Count>0)))
            {
                var parametersXml = CreateXml(parameters, elementName);
                parentXml.Add(parametersXml);
            }
            else
            {
                // The string form keeps only names and values; data type, path and the typed
                // date-time are not written.
                string parameterString = ParameterHelper.CreateParameterString(parameters);
                parentXml.SetValue(elementName, parameterString);
            }
        }

        protected override void createFromXml(XElement parametersXml, ParameterCollection parameters)
        {
            // Only direct children named Parameter are read. Each is added by name, so a later
            // duplicate replaces an earlier one.
            foreach (XElement parameterXml in parametersXml.Elements("Parameter"))
            {
                parameters.Add(_parameterLoader.CreateFromXml(parameterXml));
            }
        }

        protected override void createXml(ParameterCollection parameters, XElement parametersXml)
        {
            foreach (Parameter parameter in parameters)
            {
                parametersXml.Add(_parameterLoader.CreateXml(parameter));
            }
        }
    }
}
