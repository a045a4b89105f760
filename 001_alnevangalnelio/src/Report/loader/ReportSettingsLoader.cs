/*
 * Reads and writes ReportSettings, a set of four enum-valued settings, under an element named
 * ReportSettings, the same name used for the single and list forms. Each setting takes its Default
 * member as the fallback when read, and the same Default is passed as the third argument when
 * written.
 */
#region usings


using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.common;

#endregion

namespace alnevan.galnelio.report.loader
{
	public class ReportSettingsLoader : LoaderBase<ReportSettings>
	{
		/// <summary>
		/// No session is passed, unlike the other report sub-loaders here that take one.
		/// </summary>
		public ReportSettingsLoader() : base(XName.Get("ReportSettings"), XName.Get("ReportSettings"))
		{
		}

		#region method(s)

		protected override void createFromXml(XElement reportSettingsXml, ReportSettings reportSettings)
		{
			reportSettings.CurrencyFormat = reportSettingsXml.GetEnum<CurrencyFormatType>("CurrencyFormat", CurrencyFormatType.Default);
			reportSettings.StandardHeader = reportSettingsXml.GetEnum<BooleanType>("StandardHeader", BooleanType.Default);
			reportSettings.StandardFooter = reportSettingsXml.GetEnum<BooleanType>("StandardFooter", BooleanType.Default);
			reportSettings.ApplyDefaultStyles = reportSettingsXml.GetEnum<BooleanType>("ApplyDefaultStyles", BooleanType.Default);
		}

		protected override void createXml(ReportSettings reportSettings, XElement reportSettingsXml)
		{
			// CurrencyFormat is written as text with the Default name as text, while the three
			// BooleanType settings pass enum values directly.
			reportSettingsXml.SetValue("CurrencyFormat", reportSettings.CurrencyFormat.ToString(),
				CurrencyFormatType.Default.ToString());
			reportSettingsXml.SetValue("StandardHeader", reportSettings.StandardHeader, BooleanType.Default);
			reportSettingsXml.SetValue("StandardFooter", reportSettings.StandardFooter, BooleanType.Default);
			reportSettingsXml.SetValue("ApplyDefaultStyles", reportSettings.ApplyDefaultStyles, BooleanType.Default);
		}
		#endregion
	}
}
