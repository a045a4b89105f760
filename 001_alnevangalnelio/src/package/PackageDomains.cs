/*
 * Lists the domains attached to one package id; Domains starts empty, not null.
 */
using System.Collections.Generic;


namespace alnevan.galnelio.package
{
  public class PackageDomains
  {
    public long PackageId { get; set; }
    public List<PackageDomain> Domains { get; set; }

    public PackageDomains()
    {
      Domains = new List<PackageDomain>();
    }
  }
}
