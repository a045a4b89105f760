/*
 * Reads ExecuteResult objects from XML "ExecuteResult" elements; the reverse direction throws
 * NotSupportedException.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.service.execute.loader
{
    public class ExecuteResultLoader : LoaderBase<ExecuteResult>
    {
        private static ParameterCollectionLoader _parameterCollectionLoader;
        
        static ExecuteResultLoader()
        {
            _parameterCollectionLoader = new ParameterCollectionLoader();
        }

        public ExecuteResultLoader()
            : base(XName.Get("ExecuteResult"), XName.Get("ExecuteResults"))
        {
        }

        protected override void createFromXml(XElement executeResultXml, ExecuteResult executeResult)
        {
            executeResult.Id = executeResultXml.GetString("Id");
            // ResultHelper.FillResult fills the shared Result fields after the id is read.
            ResultHelper.FillResult(executeResultXml, executeResult);

            // The "ResultXml" child is kept as a raw element, or null when absent;
            // ScriptController.ExecuteScript reads its "Parameters" child from it.
            var legacyResultXml = executeResultXml.Element("ResultXml");
            executeResult.ResultXml = legacyResultXml;

            // Context parameters come back as a plain ParameterCollection; when the element is
            // missing, the result keeps its existing ContextParameters.
            var parametersXml = executeResultXml.Element("ContextParameters");
            
            if (parametersXml != null)
            {
                executeResult.ContextParameters = _parameterCollectionLoader.CreateFromXml(parametersXml);
            }
        }

        protected override void createXml(ExecuteResult executeResult, XElement executeResultXml)
        {
            throw new NotSupportedException();
        }
    }
}
