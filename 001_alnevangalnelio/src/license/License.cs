/*
 * Describes one license as a data contract: its batch, product name and number, a validity window
 * from BeginDate to EndDate, whether it is assigned, and the domain, domain user or account it is
 * assigned to, plus an assignment token. Every property is a DataMember, so each one is
 * serialized.
 */
using alnevan.galnelio.license;
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.license
{
  [DataContract]
  public class License
  {
    [DataMember] 
    public long Id { get; set; }

    [DataMember] 
    public long LicenseBatchId { get; set; }

    [DataMember]
    public string ProductName { get; set; }

    [DataMember] 
    public long LicenseNumber { get; set; }

    [DataMember] 
    public DateTime BeginDate { get; set; }

    [DataMember] 
    public DateTime EndDate { get; set; }

    [DataMember] 
    public bool IsAssigned { get; set; }

    [DataMember] 
    public LicenseAssignmentType LicenseAssignmentType { get; set; }

    [DataMember] 
    public long AssignedDomainId { get; set; }

    [DataMember] 
    public long AssignedDomainUserId { get; set; }
    
    [DataMember] 
    public long AssignedAccountId { get; set; }

    [DataMember] 
    public string AssignmentToken { get; set; }
  }
}
