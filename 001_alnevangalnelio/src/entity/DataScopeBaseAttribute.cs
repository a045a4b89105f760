/*
 * Two string constants whose values match their own names.
 */
namespace alnevan.galnelio.entity
{
    public class DataScopeBaseAttribute
    {
        public const string DataScope_IsDomain = "DataScope_IsDomain";
        public const string DataScope_Projects = "DataScope_Projects";
    }
}
