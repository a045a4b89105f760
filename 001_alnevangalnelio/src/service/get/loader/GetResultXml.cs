/*
 * XML names for get results. They repeat the request names for get, id, data source and criteria,
 * and add manual refresh, notification entity definitions, a notification domain key, and an
 * entity definition with its name.
 */
namespace alnevan.galnelio.service.@get.loader
{
    public static class GetResultXml
    {
        public const string Get = "Get";
        public const string Gets = "Gets";
        public const string Id = "Id";
        public const string DataSource = "DataSource";
        public const string Criteria = "Criteria";
        public const string ManualRefresh = "ManualRefresh";
        public const string NotificationEntityDefs = "NotificationEntityDefs";
        public const string NotificationDomainKey = "NotificationDomainKey";
        public const string EntityDef = "EntityDef";
        public const string Name = "Name";
    }
}
