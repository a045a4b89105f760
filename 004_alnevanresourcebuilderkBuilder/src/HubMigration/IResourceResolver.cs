/*
 * Contract that looks up a data source by name.
 */
using alnevan.galnelio.data;
namespace HubMigration
{
    public interface IResourceResolver
    {
        DataSource GetDataSource(string name);
    }
}
