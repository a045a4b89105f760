/*
 * Data shapes for a search across static applications: the request names the app keys, the text
 * and a result cap, and each result row describes one match.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.staticapplication.search
{
  public class SearchRequest
  {
    public List<string> StaticAppKeys { get; set; } = new List<string>();

    public string SearchText { get; set; }

    public int MaxResults { get; set; }
  }

  public class SearchResult
  {
    public long Id { get; set; }

    public string Label { get; set; }

    public string PartitionName { get; set; }

    public long? TaskEntityId { get; set; }
  }
}
