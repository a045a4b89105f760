/*
 * Creates report generators that share one temp directory path and picks the culture code each
 * generator formats with. The session overload falls back from the formatting culture to the
 * session culture and then to "en"; the string overload uses "en" for a null or empty code.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.UI;
using alnevan.reporting.devexpress.Generation;
using alnevan.galnelio.host;
using alnevan.galnelio.reporting;
using System;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.parameter;
using alnevan.galnelio.report.enums;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.Sql;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting.Caching;
using PageOrientation = alnevan.galnelio.report.enums.OrientationEnum;
using PageSize = alnevan.galnelio.report.enums.PageSizeEnum;
using Parameter = alnevan.galnelio.parameter.Parameter;

namespace alnevan.reporting.devexpress
{
	public class ReportGeneratorProvider : IReportGeneratorProvider
	{
		private string _tempDirectoryPath = String.Empty;
		public ReportGeneratorProvider(string tempDirectoryPath)
		{
			_tempDirectoryPath = tempDirectoryPath;
		}

		public IReportGenerator CreateReportGenerator(alnevan.galnelio.session.SessionInstance sessionInstance, Func<string, string> localize)
		{
			// Only null triggers a fallback, so an empty FormattingCultureCode is passed on as is.
			// Example: a null formatting code with CultureCode "de" gives "de", and a null session
			// gives "en".
			return new Generation.ReportGenerator(sessionInstance?.Session?.FormattingCultureCode ?? sessionInstance?.Session?.CultureCode ?? "en", localize, _tempDirectoryPath);
		}

		public IReportGenerator CreateReportGenerator(string formattingCultureCode, Func<string, string> localize)
		{
			return new Generation.ReportGenerator(string.IsNullOrEmpty(formattingCultureCode) ? "en": formattingCultureCode, localize, _tempDirectoryPath);
		}
	}
}
