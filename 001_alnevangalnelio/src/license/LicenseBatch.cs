/*
 * Describes a purchased batch of licenses as a data contract: the invoice, the purchasing domain
 * and user, product identity and labels, renewal date and period, creation and validity dates, and
 * notes. Every property is a DataMember.
 */
using alnevan.galnelio.license;
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.license
{
  [DataContract]
  public class LicenseBatch
  {
    [DataMember]
    public long Id { get; set; }

    [DataMember]
    public long StoreInvoiceId { get; set; }

    [DataMember]
    public long PurchasedByDomainId { get; set; }
    
    [DataMember]
    public long PurchasedByDomainUserId { get; set; }

    [DataMember]
    public long ProductId { get; set; }

    [DataMember]
    public string ProductName { get; set; }

    [DataMember] 
    public string ProductLabel { get; set; }

    /// <summary>
    /// A plain long, so the batch carries a number here rather than a collection of License
    /// objects.
    /// </summary>
    [DataMember] 
    public long Licenses { get; set; }

    [DataMember]
    public DateTime RenewalDate { get; set; }

    [DataMember] 
    public long RenewalPeriodInMonths { get; set; }

    [DataMember] 
    public DateTime CreatedDate { get; set; }

    [DataMember] 
    public DateTime BeginDate { get; set; }

    [DataMember] 
    public DateTime EndDate { get; set; }

    [DataMember] 
    public string Notes { get; set; }

    [DataMember] 
    public string ProductNameForAppInstalls { get; set; }
  }
}
