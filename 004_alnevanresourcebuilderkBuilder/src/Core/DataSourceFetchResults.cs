/*
 * Carries fetched records together with their image data, grouped under a record id key, as plain
 * public fields with no checks.
 */
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.datasource.fetch;
using System.Collections.Generic;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public class DataSourceFetchResults
  {
    public IEnumerable<FetchRecord> Records;
    public Dictionary<long, List<DataSourceImageData>> ImagesByRecordId;
  }
}
