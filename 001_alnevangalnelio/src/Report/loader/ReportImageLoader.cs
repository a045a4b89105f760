/*
 * Converts ReportImage objects to and from XML elements for a LoaderBase registered under
 * "ReportImage"/"ReportImages". Reading parses Type first and uses it to decide whether SelectPath
 * or base64 ImageData is loaded. Writing emits every field, adding ImageData only when it is
 * non-null.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report.loader
{
	public class ReportImageLoader : LoaderBase<ReportImage>
	{
		/// <summary>
		/// Chains to the session constructor with a null session.
		/// </summary>
		public ReportImageLoader()
			: this((SessionInstance)null)
		{
		}
		public ReportImageLoader(SessionInstance session)
			: base("ReportImage", "ReportImages", session)
		{
		}
		
		protected override void createFromXml(XElement reportXml, ReportImage reportImage)
		{
			// DataSource is passed as the default, so the branch below depends on the value parsed
			// here.
			reportImage.Type = EnumHelper<ReportImageType>.Parse(reportXml.GetString("Type"), ReportImageType.DataSource);
			reportImage.VariableName = reportXml.GetString("VariableName");
			reportImage.DataSourceName = reportXml.GetString("DataSourceName");
			// Only DataSource reads SelectPath and only Static decodes ImageData; any other type
			// leaves both untouched. Because createXml always writes SelectPath, a Static image
			// loses its SelectPath after a write and read round trip.
			if (reportImage.Type == ReportImageType.DataSource)
			{
				reportImage.SelectPath = reportXml.GetString("SelectPath");
			}
			else if (reportImage.Type == ReportImageType.Static)
			{
				reportImage.ImageData = Base64.Decode(reportXml.GetString("ImageData"));
			}
			reportImage.Height = reportXml.GetInt("Height");
			reportImage.Width = reportXml.GetInt("Width");
		}
		
		protected override void createXml(ReportImage reportImage, XElement reportXml)
		{
			reportXml.SetValue("Type", reportImage.Type);
			reportXml.SetValue("VariableName", reportImage.VariableName);
			reportXml.SetValue("DataSourceName", reportImage.DataSourceName);
			reportXml.SetValue("SelectPath", reportImage.SelectPath);
			if (reportImage.ImageData != null)
			{
				reportXml.SetValue("ImageData", Base64.Encode(reportImage.ImageData));
			}
			reportXml.SetValue("Height", reportImage.Height);
			reportXml.SetValue("Width", reportImage.Width);
		}
	}
}
