/*
 * Plain record that pairs a domain id with its display label.
 */
using System;


namespace alnevan.galnelio.package
{
  public class PackageDomain
  {
    public long DomainId { get; set; }
    public String Label { get; set; }
    public PackageDomain()
    {
    }
  }
}
