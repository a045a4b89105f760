/*
 * Holds a pair of long identifiers, one for an entity and one for an image.
 */
namespace alnevan.galnelio.datasource.data
{
  using System.Dynamic;
  using Newtonsoft.Json.Linq;
  using Newtonsoft.Json;
  using alnevan.galnelio.datasource.fetch;
  using alnevan.galnelio.reporting;

  public class DataSourceEntityImage
  {
    public long EntityId { get; set; }

    public long ImageId { get; set; }

    public DataSourceEntityImage()
    {
    }
  }
}
