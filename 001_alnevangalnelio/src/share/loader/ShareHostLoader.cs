/*
 * Maps ShareHost to and from XML, with each host as a Host element inside a Hosts list, by filling
 * in the two hooks that LoaderBase calls. Only Type and DomainKey are read and written; Id is left
 * untouched in both directions.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.share.loader
{
  public class ShareHostLoader : LoaderBase<ShareHost>
  {
    /// <summary>
    /// Chains to the session constructor with no session.
    /// </summary>
    public ShareHostLoader()
      : this((SessionInstance) null)
    {
    }

    public ShareHostLoader(SessionInstance session)
      : base((System.Xml.Linq.XName) "Host", (System.Xml.Linq.XName) "Hosts", session)
    {
    }

    protected override void createFromXml(System.Xml.Linq.XElement shareHostXml, ShareHost shareHost)
    {
      // Passes ShareHostType.Default as the fallback value for Type.
      shareHost.Type = shareHostXml.GetEnum<ShareHostType>((System.Xml.Linq.XName) "Type", ShareHostType.Default);
      shareHost.DomainKey = shareHostXml.GetString((System.Xml.Linq.XName) "DomainKey");
    }

    protected override void createXml(ShareHost shareHost, System.Xml.Linq.XElement shareHostXml)
    {
      shareHostXml.SetValue((System.Xml.Linq.XName) "Type", (object) shareHost.Type);
      shareHostXml.SetValue((System.Xml.Linq.XName) "DomainKey", shareHost.DomainKey, (string) null);
    }
  }
}
