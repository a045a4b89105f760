/*
 * Converts ExecuteRequest objects to and from XML "Execute" elements, with "Executes" given to
 * LoaderBase as the list name. Both directions use one shared pair of static collection loaders,
 * one for plain parameters and one for context parameters, created once in the static constructor.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.context.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.service.execute.loader
{
    public class ExecuteRequestLoader : LoaderBase<ExecuteRequest>
    {

        private static ContextParameterCollectionLoader _contextParameterCollectionLoader;
        private static ParameterCollectionLoader _parameterCollectionLoader;

        static ExecuteRequestLoader()
        {
            _contextParameterCollectionLoader = new ContextParameterCollectionLoader();
            _parameterCollectionLoader = new ParameterCollectionLoader();
        }

        public ExecuteRequestLoader()
            : base(XName.Get("Execute"), XName.Get("Executes"))
        {
        }

        /// <summary>
        /// The command name and id are read with GetString. The "Parameters" and
        /// "ContextParameters" elements are optional; when one is absent, the request keeps
        /// whatever that property already held.
        /// </summary>
        protected override void createFromXml(XElement executeRequestXml, ExecuteRequest executeRequest)
        {
            executeRequest.CommandName = executeRequestXml.GetString("Command");
            executeRequest.Id = executeRequestXml.GetString("Id");

            var parametersXml = executeRequestXml.Element("Parameters");
            if (parametersXml != null)
            {
                executeRequest.Parameters = _parameterCollectionLoader.CreateFromXml(parametersXml);
            }

            var contextParametersXml = executeRequestXml.Element("ContextParameters");
            if (contextParametersXml != null)
            {
                executeRequest.ContextParameters = _contextParameterCollectionLoader.CreateFromXml(contextParametersXml);
            }
        }

        /// <summary>
        /// Writes a parameters element only when the collection has at least one entry, and context
        /// parameters only when HasContext is true. An empty request therefore yields just the
        /// command name and the id.
        /// </summary>
        protected override void createXml(ExecuteRequest executeRequest, XElement executeRequestXml)
        {
            executeRequestXml.SetValue("Command", executeRequest.CommandName);
            executeRequestXml.SetValue("Id", executeRequest.Id);
            if (executeRequest.Parameters != null && executeRequest.Parameters.Any())
            {
               XElement parametersElement = _parameterCollectionLoader.CreateXml(executeRequest.Parameters);
               executeRequestXml.Add(parametersElement);
            }
            if (executeRequest.ContextParameters != null && executeRequest.ContextParameters.HasContext)
            {
                // The explicit "ContextParameters" name matches the element that createFromXml
                // looks for.
                var contextParametersXml = _contextParameterCollectionLoader.CreateXml(executeRequest.ContextParameters, XName.Get("ContextParameters"));
                executeRequestXml.Add(contextParametersXml);
            }
        }
    }
}
