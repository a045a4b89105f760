/*
 * XML names for get requests: Get and Gets, the id, the context parameters, the criteria, and the
 * data source.
 */
namespace alnevan.galnelio.service.@get.loader
{
    public static class GetRequestXml
    {
        public const string Id = "Id";
        public const string ContextParameters = "ContextParameters";
        public const string Criteria = "Criteria";
        public const string DataSource = "DataSource";
        public const string Get = "Get";
        public const string Gets = "Gets";
    }
}
