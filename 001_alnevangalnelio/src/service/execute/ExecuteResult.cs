/*
 * Extends Result with the context parameters a command returns and its raw result XML. The default
 * constructor starts with empty ContextParameters, while the copy from a Result leaves both new
 * members null.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.parameter;
using System.Xml.Linq;

namespace alnevan.galnelio.service.execute
{
    public class ExecuteResult : Result
    {
        public ParameterCollection ContextParameters { get; set; }
        public XElement ResultXml { get; set; }

        public ExecuteResult()
        {
            ContextParameters = new ParameterCollection();
        }

        public ExecuteResult(Result result)
            : base(result)
        {
        }
    }
}
