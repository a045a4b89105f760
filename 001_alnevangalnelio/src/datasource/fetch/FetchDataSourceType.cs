/*
 * Names the kinds of fetch data source as string constants whose values match their names exactly.
 */
namespace alnevan.galnelio.datasource.fetch
{
    public static class FetchDataSourceType
    {
        public const string Query = "Query";

        public const string Legacy = "Legacy";

        public const string Static = "Static";

        public const string DataStore = "DataStore";

        public const string Reference = "Reference";
    }
}
