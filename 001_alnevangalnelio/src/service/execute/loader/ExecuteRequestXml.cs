/*
 * XML names for execute requests: Execute and Executes, the id, the context parameters, the
 * command, and its parameters.
 */
namespace alnevan.galnelio.service.execute.loader
{
    public static class ExecuteRequestXml
    {
        public const string Execute = "Execute";
        public const string Executes = "Executes";
        public const string Id = "Id";
        public const string ContextParameters = "ContextParameters";
        public const string Command = "Command";
        public const string Parameters = "Parameters";
    }
}
