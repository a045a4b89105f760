/*
 * A settable record key: a community Guid plus three long identifiers.
 */
using System;

namespace alnevan.galnelio.data
{
  public interface IRecordKey
  {
    Guid CommunityId { get; set; }
    long Id { get; set; }
    long Instance { get; set; }
    long InstanceId { get; set; }
  }
}
