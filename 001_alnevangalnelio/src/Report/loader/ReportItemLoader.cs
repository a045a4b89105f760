/*
 * Converts ReportItem objects to and from XML for a LoaderBase registered under
 * "ReportItem"/"ReportItems". Scalar fields map one to one onto child elements. The list of data
 * source names is nested under a DataSourceNames wrapper containing one DataSourceName element per
 * name.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report.loader
{
	public class ReportItemLoader : LoaderBase<ReportItem>
	{
		public ReportItemLoader()
			: this((SessionInstance)null)
		{
		}
		public ReportItemLoader(SessionInstance session)
			: base("ReportItem", "ReportItems", session)
		{
		}
		
		protected override void createFromXml(XElement appResourceXml, ReportItem appResource)
		{
			// Every read supplies its own default, so a missing element gives Guid.Empty, 0, an
			// empty string, false or 0L instead of a value from elsewhere.
			appResource.Guid = appResourceXml.GetGuid("Guid", Guid.Empty);
			appResource.PageCount = appResourceXml.GetInt("PageCount", 0);
			appResource.Title = appResourceXml.GetString("Title", string.Empty);
			appResource.EnableXlsxDownload = appResourceXml.GetBool("EnableXlsxDownload", false);
			appResource.EnableCsvDownload = appResourceXml.GetBool("EnableCsvDownload", false);
			appResource.EnableTxtDownload = appResourceXml.GetBool("EnableTxtDownload", false);
			appResource.FileSize = appResourceXml.GetLong("FileSize", 0L);
			// Names are appended in document order to the item's existing collection, which must
			// therefore be non-null already; any names already in it are kept.
			XElement xElement = appResourceXml.Element("DataSourceNames");
			if (xElement != null)
			{
				foreach (XElement item in xElement.Elements("DataSourceName"))
				{
					appResource.DataSourceNames.Add(item.Value);
				}
			}
		}
		
		protected override void createXml(ReportItem appResource, XElement appResourceXml)
		{
			appResourceXml.SetValue("Guid", appResource.Guid);
			appResourceXml.SetValue("PageCount", appResource.PageCount);
			appResourceXml.SetValue("Title", appResource.Title);
			appResourceXml.SetValue("EnableXlsxDownload", appResource.EnableXlsxDownload);
			appResourceXml.SetValue("EnableCsvDownload", appResource.EnableCsvDownload);
			appResourceXml.SetValue("EnableTxtDownload", appResource.EnableTxtDownload);
			appResourceXml.SetValue("FileSize", appResource.FileSize);
			// The wrapper is written only for a non-empty list, and on reading a missing wrapper
			// adds nothing, so absent and empty round-trip the same way. For example, ["A","B"]
			// becomes a DataSourceNames element holding two DataSourceName children, A and B.
			if (appResource.DataSourceNames != null && appResource.DataSourceNames.Any())
			{
				XElement xElement = new XElement("DataSourceNames");
				foreach (string dataSourceName in appResource.DataSourceNames)
				{
					xElement.Add(new XElement("DataSourceName", dataSourceName));
				}
				appResourceXml.Add(xElement);
			}
		}
	}
}
