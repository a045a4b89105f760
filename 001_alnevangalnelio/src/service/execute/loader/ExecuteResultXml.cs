/*
 * XML names for execute results: the result XML, the context parameters, the id, and the singular
 * and plural result elements.
 */
namespace alnevan.galnelio.service.execute.loader
{
    public static class ExecuteResultXml
    {
        public const string ResultXml = "ResultXml";
        public const string ContextParameters = "ContextParameters";
        public const string Id = "Id";
        public const string ExecuteResult = "ExecuteResult";
        public const string ExecuteResults = "ExecuteResults";
    }
}
