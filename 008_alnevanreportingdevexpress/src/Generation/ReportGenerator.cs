/*
 * Builds DevExpress reports in two ways: it lays out a tabular list report in code from a
 * LogInfo's field definitions, or it loads a saved XML layout and binds its data sources to the
 * supplied data holders and images. Both paths share one set of hidden report parameters that
 * header and footer expressions read, such as the title, partition label, run info and company
 * logo. A page header and page footer are added only when the report lacks them. Logo decoding
 * failures are swallowed, so that part of the header or footer is left out. The finished
 * XtraReport is wrapped in a Report together with its data holders and the temp directory.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess.DataFederation;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Configuration;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.reporting;
using alnevan.galnelio.utility;
using alnevan.reporting.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace alnevan.reporting.devexpress.Generation
{
    /// <summary>
    /// Stateful generator: the culture code, localizer and temp path are fixed per instance, and
    /// _dataViewWidth is changed briefly while AddStandardHeaderFooter runs.
    /// </summary>
    public class ReportGenerator : IReportGenerator
    {
        #region --==## Private Members and Constants ##==--
        /// <summary>
        /// Object data sources in a loaded layout are matched by exact name against these two
        /// constants; an object source with any other name keeps whatever data the layout had.
        /// </summary>
        private const string _entityToImageDataSourceName = "EntityImage";
        private const string _imageDataSourceName = "ImageData";
        /// <summary>
        /// Used for every user-visible label and accessibility text; most call sites invoke it
        /// directly, so it must not be null when headers or footers are built.
        /// </summary>
        private Func<string, string> _localize;
        private string _tempDirectoryPath;
        private string _cultureCode;
        #endregion

        #region "DevExpress Settings"
        /// <summary>
        /// Runs once per application domain, before any report is created, so that layouts that use
        /// the custom function, the custom aggregate or the two image types can be loaded later.
        /// Registering the two types as trusted lets layout deserialization accept object sources
        /// of those types.
        /// </summary>
        static ReportGenerator()
        {
            Settings.Default.UserDesignerOptions.DataBindingMode = DataBindingMode.ExpressionsAdvanced;
            // to allow deserialization of the client date times we need the follow CustomFunctionOperator registered
            //
            ICustomFunctionOperator[] list = new ICustomFunctionOperator[] {
            new RichTextToTextFunction()
        };
            CustomFunctions.Register(list);
            CriteriaOperator.RegisterCustomAggregate(new MultipleAggregate());
            DeserializationSettings.RegisterTrustedClass(typeof(DataSourceEntityImage));
            DeserializationSettings.RegisterTrustedClass(typeof(DataSourceImageData));
        }
        #endregion

        /// <summary>
        /// Every report gets these as hidden parameters; header and footer expressions refer to
        /// them as ?ReportTitle, ?PartitionLabel, ?ListName and ?RunInfo, and the header logo reads
        /// CompanyLogo's value as a base64 string or a fixed keyword.
        /// </summary>
        readonly DefaultParameter[] _defaultParameters = new[]
        {
            new DefaultParameter("PartitionLabel", typeof(string)),
            new DefaultParameter("PartitionPath", typeof(string)),
            new DefaultParameter("ReportTitle", typeof(string)),
            new DefaultParameter("CompanyLogo", typeof(string)),
            new DefaultParameter("ProjectLogo", typeof(string)),
            new DefaultParameter("DomainLabel", typeof(string)),
            new DefaultParameter("CurrentTimeZoneLong", typeof(string)),
            new DefaultParameter("CurrentTimeZoneShort", typeof(string)),
            new DefaultParameter("ItemsCount", typeof(string)),
            new DefaultParameter("RunInfo", typeof(string)),
            new DefaultParameter("ListName", typeof(string))
        };

        #region --==## Measurement constants ##==--
        /// <summary>
        /// Sizes are in report units and feed the layout arithmetic below; for example, the header
        /// title width is PageWidth - (2 * 20 + 60), which leaves room for the logo at the right.
        /// </summary>
        private float _marginSize = 20f; // regardless of the paper size we use 20pts for all 4 margins
        private float _headerLogoSize = 60f;
        private float _dataViewWidth = 400f; // our standard reports don't include the Data View portion of the header section
        private float _footerLogoWidth = 100f;
        private float _pageInfoWidth = 110f;
        private float _cellHeight = 20f;
        private float _summaryWidth = 250f;
        #endregion

        #region "Intializers"
        /// <summary>
        /// Nothing is validated here; a null or empty cultureCode makes date formatting fall back
        /// to the current thread culture.
        /// </summary>
        public ReportGenerator(string cultureCode, Func<string, string> localize, string tempDirectoryPath)
        {
            _localize = localize;
            _cultureCode = cultureCode;
            _tempDirectoryPath = tempDirectoryPath;
        }
        #endregion

        #region --==## Public OVERRIDE METHODS ##==--

        /// <summary>
        /// Builds two reports over the same data source object: the main report has a header, a
        /// summary and a footer, and the CSV one holds only the table header and data rows, so an
        /// export has no page decoration.
        /// </summary>
        public IReport CreateLogReport(LogInfo logInfo, IDataSourceDataHolder dataHolder, IVariableProvider variableProvider)
        {
            var dataSource = ReportDataSourceCreator.CreateReportDataSource(dataHolder, null, null, null);
            var main = createLogReport(logInfo, variableProvider, dataSource);
            var csv = createLogReport(logInfo, variableProvider, dataSource, true);
            return new Report(main, csv, new[] { dataHolder }, _tempDirectoryPath);
        }

        public IReport CreateAppReport(string reportLayoutXml, IDataSourceDataHolder dataHolder, IVariableProvider variableProvider, string objectScopeId = null, IEnumerable<DataSourceImageData> images = null, IEnumerable<DataSourceEntityImage> entityImageIds = null)
        {
            // the below method expects a list of IDataSourceDataHolder; so we wrap the single IDataSourceDataHolder in one as the params of the method
            //
            return CreateAppReport(reportLayoutXml, new[] { dataHolder }, variableProvider, objectScopeId, images, entityImageIds);
        }

        /// <summary>
        /// Order matters: data sources are bound first, then the parameters are set, and the
        /// standard header and footer are added last so they pick up the parameter values such as
        /// CompanyLogo. No CSV report is produced on this path.
        /// </summary>
        public IReport CreateAppReport(string reportLayoutXml, IEnumerable<IDataSourceDataHolder> dataHolders, IVariableProvider variableProvider, string objectScopeId = null, IEnumerable<DataSourceImageData> images = null, IEnumerable<DataSourceEntityImage> entityImageIds = null)
        {
            // deserialize the client query XML and load it into a new report
            var reportLayout = createReportFromLayoutXml(reportLayoutXml);

            // get all the ISerializableData objects from the report
            var reportDataSources = DataSourceManager.GetDataSources(reportLayout, false);
            // Only the first federation source in the layout is considered; its member sources are
            // bound by name as matching JSON sources are found.
            var federationDS = reportDataSources.FirstOrDefault(ds => ds is FederationDataSource) as FederationDataSource;

            // set each JsonDataSource with its associated report JSON data
            foreach (var ds in reportDataSources)
            {
                // handle JsonQueryResults DataSources
                if (ds is JsonDataSource jsonDS)
                {
                    // first find out the JSON data source name
                    var dataHolder = dataHolders.FirstOrDefault(dh => jsonDS.Name == "Alnevan" || dh.Name == jsonDS.Name);

                    // if data is found set the data source with that data
                    if (dataHolder is not null)
                    {
                        // A new data source object is created for each matched JSON source, so two
                        // JSON sources that map to the same holder get separate objects.
                        var reportDataSource = ReportDataSourceCreator.CreateReportDataSource(dataHolder, jsonDS, objectScopeId, images);

                        // all federation sources need to have a data assigned only if our JSon Data Source is a part of Federation datasource
                        // if we do not include only those sources that are part of report then we have a federation source with no data source assigned
                        // if we do not include this we end up with incorrect sums at the bottom of the report, for example we have list report with two data views dropping 
                        // one data view results in adding the summary of the other view as well which is undesirable. 
                        //
                        if (federationDS is not null)
                        {
                            // More than one federation member can share a name; each one with a
                            // matching name receives the same data source.
                            foreach (var source in federationDS.Sources)
                            {
                                if (source.Name == jsonDS.Name)
                                {
                                    source.DataSource = reportDataSource;
                                }
                            }
                        }

                        // get the list of IDataSourceAssignable in the report component; this is assignable data source
                        var dataSourceAssignables = DataSourceManager.GetDataSourceAssignablesByDataSource(reportLayout, jsonDS, false);

                        // assign the data to each IDataSourceAssignable (which is our data source)
                        foreach (var assignable in dataSourceAssignables)
                        {
                            // Every report control or band bound to this JSON source in the layout
                            // is pointed at the prepared data, which replaces the JSON source as
                            // its direct data source.
                            assignable.DataSource = reportDataSource;
                        }
                    }
                }
                else if (ds is ObjectDataSource objectDS)
                {
                    // we can assume for now that object data sources are for Images, will be more if / switch statements required
                    switch (objectDS.Name)
                    {
                        // A null entityImageIds or images argument leaves the matching object
                        // source with no data.
                        case _entityToImageDataSourceName:
                            objectDS.DataSource = entityImageIds;
                            break;
                        case _imageDataSourceName:
                            objectDS.DataSource = images;
                            break;
                    }
                }
            }

            // Parameters missing from the loaded layout are added, and those already present are
            // overwritten only when the provider returns a non-null value.
            setReportVariables(reportLayout, variableProvider);
            AddStandardHeaderFooter(reportLayout);
            // No CSV variant is built for layout reports, so null is passed in its place.
            return new Report(reportLayout, null, dataHolders, _tempDirectoryPath);
        }

        /// <summary>
        /// Loads the shared style sheet, then adds any default parameters the report lacks;
        /// parameters that already exist keep their current values.
        /// </summary>
        public void SetupDefaultReport(XtraReport report, IVariableProvider variableProvider)
        {
            // add the alnevan styles
            addDefaultStyles(report);

            // add the standard report parameters
            addDefaultVariables(report, variableProvider);
        }

        /// <summary>
        /// Unlike SetupDefaultReport, existing default parameters are overwritten, even with a null
        /// value from the provider.
        /// </summary>
        public void ResetDefaultReportParameters(XtraReport report, IVariableProvider variableProvider)
        {
            resetDefaultVariables(report, variableProvider);
        }

        /// <summary>
        /// Adds the header without the list suffix and without the data-view label.
        /// </summary>
        public void AddStandardHeaderFooter(XtraReport report)
        {
            // hide the data view information (we do not need in sample and design reports)
            var dataViewWidth = _dataViewWidth;
            // Zeroing the data-view width lets the partition label extend up to the logo, since
            // its width is PageWidth - (40 + 60 + 0) instead of leaving the 400-unit gap.
            _dataViewWidth = 0;

            // The header band is not used here; the out argument exists only to satisfy the
            // signature.
            addHeader(report, false, out Band headerBand)
                .addFooter(report);

            // The saved width is restored so later log reports still reserve room for the
            // data-view label.
            _dataViewWidth = dataViewWidth;
        }
        #endregion

        #region --==## Private methods ##==--
        /// <summary>
        /// Bands are added in a fixed order: parameters first, because the header expressions and
        /// the logo code read them, then the table header, then the detail row. For the main
        /// report, the page header, summary and footer follow.
        /// </summary>
        private XtraReport createLogReport(LogInfo logInfo, IVariableProvider variableProvider, object dataSource, bool isCsvExport = false)
        {
            var report = createReport(logInfo);
            addDefaultVariables(report, variableProvider)
                .addTableHeader(report, logInfo)
                .addTableDataRow(report, logInfo);

            // The CSV variant skips page decoration and the item-count footer so that exported
            // rows contain only the table.
            if (!isCsvExport)
            {
                addHeader(report, logInfo)
                    .addDataSummary(report, logInfo)
                    .addFooter(report);
            }

            // set the data source last; DevExpress will throw exceptions if we attach the datasource before the report is designed
            report.DataSource = dataSource;

            return report;
        }

        private XtraReport createReport(LogInfo logInfo)
        {
            // Landscape Letter is fixed for log reports. The page margins are zero, so the band
            // content applies its own 20-unit margin through _marginSize, and PageWidth is the
            // whole paper width.
            var report = new XtraReport
            {
                Name = logInfo.Name(),
                DisplayName = logInfo.Label(),
                PaperKind = DXPaperKind.Letter,
                Landscape = true,
                Margins = new MarginsF(0, 0, 0, 0).Margins // we wrap it in margins F, so that we can access the Margin properites for width sizes
            };

            addDefaultStyles(report);

            return report;
        }

        /// <summary>
        /// Turns a layout XML string into a report; the writer is flushed and the stream rewound
        /// before loading, otherwise the loader would read from the end of an empty buffer.
        /// </summary>
        private XtraReport createReportFromLayoutXml(string reportXml)
        {
            using (var memStream = new MemoryStream())
            using (var writer = new StreamWriter(memStream))
            {
                writer.Write(reportXml);
                writer.Flush();
                memStream.Position = 0;

                var report = new XtraReport();
                report.LoadLayoutFromXml(memStream);

                return report;
            }
        }

        private void addDefaultStyles(XtraReport report)
        {
            // A null style resource becomes an empty stream rather than an exception at this
            // point.
            using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(Resources.AlnevanStyles_xml ?? string.Empty)))
            {
                report.StyleSheet.LoadFromXml(memStream);
            }
        }

        /// <summary>
        /// Adds any missing default parameter as hidden and sets every existing one to the
        /// provider's value, including null.
        /// </summary>
        private void resetDefaultVariables(XtraReport report, IVariableProvider variableProvider)
        {
            foreach (var p in _defaultParameters)
            {
                var parameter = report.Parameters[p.Name];
                if (parameter is not null)
                {
                    parameter.Value = variableProvider[p.Name];
                }
                else
                {
                    report.Parameters.Add(new Parameter
                    {
                        Name = p.Name,
                        Type = p.Type,
                        Value = variableProvider[p.Name],
                        Visible = false
                    });
                }
            }
        }

        /// <summary>
        /// Adds only missing parameters, so values already stored in a report or layout are kept;
        /// it returns this so the log report steps can be chained.
        /// </summary>
        private ReportGenerator addDefaultVariables(XtraReport report, IVariableProvider variableProvider)
        {
            foreach (var p in _defaultParameters)
            {
                if (report.Parameters[p.Name] is null)
                {
                    report.Parameters.Add(new Parameter
                    {
                        Name = p.Name,
                        Type = p.Type,
                        Value = variableProvider[p.Name],
                        Visible = false
                    });
                }
            }
            return this; // for chaining calls...
        }

        /// <summary>
        /// Two passes: the first ensures each default parameter exists, so the indexer on the
        /// second pass never returns null; the second copies only non-null provider values.
        /// </summary>
        private ReportGenerator setReportVariables(XtraReport report, IVariableProvider variableProvider)
        {
            addDefaultVariables(report, variableProvider); // 1st pass is to validate all variables exist in the report (if not, they are added with default values)

            foreach (var p in _defaultParameters)
            {
                var varValue = variableProvider[p.Name];
                if (varValue is not null)
                {
                    report.Parameters[p.Name].Value = varValue;
                }
            }
            return this; // for chaining calls...
        }

        /// <summary>
        /// Returns headerBand as null when the report already has a page header, and callers use
        /// that to skip adding more header content. The band is locked so the user designer cannot
        /// edit it.
        /// </summary>
        private ReportGenerator addHeader(XtraReport report, bool includeList, out Band headerBand)
        {
            // only add header and header style if it does not have one
            if (report.Bands.OfType<PageHeaderBand>().Any())
            {
                headerBand = null;
                return this;
            }

            // setup the expression binding for the header text to
            var pageHeaderBand = new PageHeaderBand
            {
                Name = "AlnevanHeader",
                HeightF = 80,
                LockedInUserDesigner = true
            };
            // The band is added to the report before its controls, and every control position
            // below is relative to this 80-unit-high band.
            headerBand = pageHeaderBand;

            report.Bands.Add(headerBand);

            // The title is bound to the ReportTitle parameter and fills the width left after both
            // margins and the logo square at the right.
            var headerText = new XRLabel
            {
                ExpressionBindings = { new ExpressionBinding("Text", "?ReportTitle") },
                Name = "HeaderText",
                StyleName = "Alnevan_Report_Title1",
                LocationF = new PointF(_marginSize, 30),
                SizeF = new SizeF(report.PageWidth - ((2 * _marginSize) + _headerLogoSize), 40),
                AnchorHorizontal = HorizontalAnchorStyles.None,
                AnchorVertical = VerticalAnchorStyles.None
            };

            headerBand.Controls.Add(headerText);

            // The logo is added before the separator strip, so when the company logo fails to
            // decode or its parameter is missing, the resulting exception also leaves out the
            // strip.
            try
            {
                // Placed at the top-right corner, PageWidth - (20 + 60) from the left, 25 units
                // down.
                var snowflakeImage = createHeaderLogoImage(report);
                headerBand.Controls.Add(snowflakeImage);

                var headerBandImage = createHeaderFooterBandImage(report, "pageHeaderBandImage", 105);
                headerBandImage.AccessibleDescription = _localize("Label_HeaderBandSeparator");
                headerBand.Controls.Add(headerBandImage);
            }
            catch (Exception)
            {
                // do nothing when the string is not a base64 string, need special exception for that though as
                // base64 output returns a general exception
            }

            // When includeList is true the bound expression becomes ?PartitionLabel + ', List: ' +
            // ?ListName; otherwise it shows only the partition label.
            var partitionText = new XRLabel
            {
                ExpressionBindings = { new ExpressionBinding("Text", $"?PartitionLabel{(includeList ? " + ', List: ' + ?ListName" : "")}") },
                Name = "PartitionText",
                StyleName = "Alnevan_Report_Title2",
                LocationF = new PointF(_marginSize, 70),
                SizeF = new SizeF(report.PageWidth - ((2 * _marginSize) + _headerLogoSize + _dataViewWidth), 30),
                CanGrow = false,
                AutoWidth = true,
                TextAlignment = TextAlignment.TopLeft,
                Padding = new PaddingInfo(0, 4, 0, 0),
                TextTrimming = DXStringTrimming.EllipsisCharacter
            };

            headerBand.Controls.Add(partitionText);

            return this;
        }

        /// <summary>
        /// Adds the right-aligned data-view label beside the partition text. It uses the full
        /// 400-unit _dataViewWidth, so it must not run while AddStandardHeaderFooter has that width
        /// set to zero.
        /// </summary>
        private ReportGenerator addHeader(XtraReport report, LogInfo logInfo)
        {
            addHeader(report, true, out Band headerBand);

            // A header that already existed is left untouched, including its data-view label.
            if (headerBand is null) { return this; }

            // For example, a PageWidth of 1100 puts the label at x = 1100 - (20 + 60 + 400) = 620,
            // ending where the logo begins.
            var dataViewValue = new XRLabel
            {
                Text = _localize?.Invoke("DataViewHost_View") + " " + logInfo.Label(),
                Name = "DataViewValue",
                StyleName = "Alnevan_Report_Title2",
                LocationF = new PointF(report.PageWidth - (_marginSize + _headerLogoSize + _dataViewWidth), 70),
                SizeF = new SizeF(_dataViewWidth, 30),
                CanGrow = false,
                AutoWidth = true,
                TextAlignment = TextAlignment.TopRight,
                Padding = new PaddingInfo(0, 10, 0, 0),
                TextTrimming = DXStringTrimming.EllipsisCharacter
            };

            headerBand.Controls.Add(dataViewValue);

            return this;
        }

        /// <summary>
        /// Does nothing if the report already has a page footer; otherwise it builds the locked
        /// 70-unit footer with the powered-by text, separator strip, small logo, run info and page
        /// numbers.
        /// </summary>
        private ReportGenerator addFooter(XtraReport report)
        {
            if (report.Bands.OfType<PageFooterBand>().Any()) { return this; }

            var footerBand = new PageFooterBand
            {
                Name = "AlnevanFooter",
                HeightF = 70,
                LockedInUserDesigner = true
            };

            report.Bands.Add(footerBand);

            var poweredByText = new XRLabel
            {
                Text = _localize("Label_poweredby"),
                Name = "PoweredByText",
                StyleName = "Alnevan_Page_Footer_PoweredBy",
                LocationF = new PointF(_marginSize, 15),
                SizeF = new SizeF(_footerLogoWidth, 40),
                AutoWidth = true,
                TextAlignment = TextAlignment.TopLeft
            };

            footerBand.Controls.Add(poweredByText);

            // The separator is added before the small logo, so a failure while building the logo
            // still leaves the strip in place.
            try
            {
                var footerBandImage = createHeaderFooterBandImage(report, "pageFooterBandImage", 0);
                footerBandImage.AccessibleDescription = _localize("Label_FooterBandSeparator");
                footerBand.Controls.Add(footerBandImage);

                var smallSnowflakeImage = createFooterLogoImage(report);
                footerBand.Controls.Add(smallSnowflakeImage);
            }
            catch (Exception)
            {
                // do nothing when the string is not a base64 string, need special exception for that though as
                // base64 output returns a general exception
            }

            // Starts after the 100-unit logo area and spans to the page-number box, PageWidth -
            // (40 + 100 + 110) wide.
            var runInfoText = new XRLabel
            {
                ExpressionBindings = { new ExpressionBinding("Text", "?RunInfo") },
                Name = "RunInfoText",
                StyleName = "Alnevan_Page_Footer_DateTime",
                LocationF = new PointF(_marginSize + _footerLogoWidth, 15),
                SizeF = new SizeF(report.PageWidth - ((2 * _marginSize) + _footerLogoWidth + _pageInfoWidth), 40),
                AutoWidth = true,
                AnchorHorizontal = HorizontalAnchorStyles.Left,
                AnchorVertical = VerticalAnchorStyles.Both,
                TextAlignment = TextAlignment.MiddleCenter
            };

            footerBand.Controls.Add(runInfoText);

            // The page text is built from localized words around the placeholders, giving for
            // example "Page {0} of {1}" for the current and total page numbers.
            var footerPageInfo = new XRPageInfo
            {
                Name = "PageInfo",
                StyleName = "Alnevan_Page_Footer",
                LocationF = new PointF(report.PageWidth - (_marginSize + _pageInfoWidth), 15),
                SizeF = new SizeF(_pageInfoWidth, 40),
                TextAlignment = TextAlignment.MiddleRight,
                PageInfo = PageInfo.NumberOfTotal,
                StartPageNumber = 1,
                TextFormatString = _localize("Label_Page") + " {0} " + _localize("Label_of") + " {1}"
            };

            footerBand.Controls.Add(footerPageInfo);

            return this;
        }

        /// <summary>
        /// Builds a 60 by 60 picture box at the top right. A bare keyword in the CompanyLogo
        /// parameter picks the built-in logo, and any other value is decoded as base64 image bytes;
        /// a missing parameter or invalid data throws to the caller's catch.
        /// </summary>
        private XRPictureBox createHeaderLogoImage(XtraReport report)
        {
            var image = new XRPictureBox
            {
                Name = "alnevan_snowflake",
                Sizing = ImageSizeMode.StretchImage,
                CanGrow = false,
                CanShrink = true,
                LocationF = new PointF(report.PageWidth - (_marginSize + _headerLogoSize), 25),
                SizeF = new SizeF(_headerLogoSize, _headerLogoSize)
            };

            // sometimes the user uploads large images for report design and in this case we need to resize the image to be no larger than what the footer band image is
            // this is not typically seen in sample reports where we have a small snowflake image.
            if ((string)report.Parameters["CompanyLogo"].Value == "alnevan_snowflake")
            {
                // The built-in logo keeps the square 60 by 60 box.
                image.ImageSource = new ImageSource(ImageProvider.ProvideImage(Resources.alnevan_snowflake_logo));
                image.AccessibleDescription = _localize("Label_AlnevanLogoImage");
            }
            else
            {
                // The decoded bytes are used twice: as the picture source and to read the image's
                // pixel size for scaling.
                var imageBytes = Base64.Decode((string)report.Parameters["CompanyLogo"].Value);
                image.ImageSource = new ImageSource(false, imageBytes);
                image.AccessibleDescription = _localize("Label_CompanyLogoImage");

                using (var memStream = new MemoryStream(imageBytes))
                using (var logo = Image.FromStream(memStream))
                {
                    // Keeps the aspect ratio by shrinking the shorter side: a 200-wide, 400-high
                    // logo gives 60 / 400 = 0.15 and a width of 30 while the height stays 60. A
                    // square image is left at 60 by 60.
                    if (logo.Height > logo.Width)
                    {
                        var heightScale = _headerLogoSize / logo.Height;
                        image.WidthF = heightScale * logo.Width;
                    }
                    else if (logo.Width > logo.Height)
                    {
                        var widthScale = _headerLogoSize / logo.Width;
                        image.HeightF = widthScale * logo.Height;
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// The small footer logo always uses the bundled resource and sits in the same box the
        /// powered-by label uses, starting at x = 20.
        /// </summary>
        private XRPictureBox createFooterLogoImage(XtraReport report)
        {
            var image = new XRPictureBox
            {
                Name = "alnevan_small_icon",
                Sizing = ImageSizeMode.StretchImage,
                CanGrow = false,
                CanShrink = true,
                LocationF = new PointF(_marginSize, 15),
                SizeF = new SizeF(_footerLogoWidth, 40),
                ImageSource = new ImageSource(ImageProvider.ProvideImage(Resources.alnevan_small_icon))
            };

            image.AccessibleDescription = _localize("Label_AlnevanLogoImage");

            return image;
        }

        /// <summary>
        /// Makes a 6-unit-high strip spanning the full page width from x = 0, ignoring the margin;
        /// the header passes top = 105 and the footer 0.
        /// </summary>
        private XRPictureBox createHeaderFooterBandImage(XtraReport report, string name, float top)
        {
            return new XRPictureBox
            {
                Name = name,
                Sizing = ImageSizeMode.StretchImage,
                CanGrow = false,
                CanShrink = true,
                AnchorHorizontal = HorizontalAnchorStyles.Left,
                AnchorVertical = VerticalAnchorStyles.Top,
                LocationF = new PointF(0, top),
                SizeF = new SizeF(report.PageWidth, 6),
                ImageSource = new ImageSource(ImageProvider.ProvideImage(Resources.report_header_footer_band))
            };
        }

        /// <summary>
        /// The header row repeats on every page and holds one cell per field, with the field's
        /// localized label as static text; the table sits 10 units below the band top.
        /// </summary>
        private ReportGenerator addTableHeader(XtraReport report, LogInfo logInfo)
        {
            var headerBand = new GroupHeaderBand
            {
                Name = "TableHeader",
                HeightF = _cellHeight,
                RepeatEveryPage = true
            };
            report.Bands.Add(headerBand);

            // The lambda lets the header and detail rows share the cell-width logic while filling
            // the cells differently.
            var headerTable = createTableAndCells(report, logInfo, (cell, fieldDef) =>
            {
                cell.Text = fieldDef.Label();
            }, "Header", 10);
            headerBand.Controls.Add(headerTable);

            return this;
        }

        /// <summary>
        /// Each detail cell is bound to the field path, so its text comes from the data source set
        /// last in createLogReport.
        /// </summary>
        private ReportGenerator addTableDataRow(XtraReport report, LogInfo logInfo)
        {
            var detailBand = new DetailBand
            {
                Name = "DetailBand",
                HeightF = _cellHeight,
            };
            report.Bands.Add(detailBand);

            var detailTable = createTableAndCells(report, logInfo, (cell, fieldDef) =>
            {
                // special handling for boolean
                var bindingExpression = $"[{fieldDef.Path()}]";
                // A boolean field is shown as localized yes and no text. A value that is not True,
                // including null, shows the no label.
                if (fieldDef.DataType() == EntityAttributeDataType.Boolean)
                {
                    bindingExpression = $"Iif([{fieldDef.Path()}] == True, '{_localize("Label_Yes")}', '{_localize("Label_No")}')";
                }

                cell.ExpressionBindings.Add(new ExpressionBinding("Text", bindingExpression));

                addFormatting(cell, fieldDef);
            }, "Detail", 0);
            detailBand.Controls.Add(detailTable);

            return this;
        }

        /// <summary>
        /// Builds a one-row table across the usable width with one cell per field until the page
        /// width is used up. The odd and even styles alternate row backgrounds as data rows repeat.
        /// </summary>
        private XRTable createTableAndCells(XtraReport report, LogInfo logInfo, Action<XRTableCell, FieldDef> updateCell, string elementNamePrefix, float tableTop)
        {
            var table = new XRTable
            {
                Name = $"{elementNamePrefix}Table",
                StyleName = "Alnevan_Header1",
                OddStyleName = "Alnevan_Data1_Odd",
                EvenStyleName = "Alnevan_Data1_Even",
                CanGrow = true,
                AnchorHorizontal = HorizontalAnchorStyles.Both,
                SizeF = new SizeF(report.PageWidth - 2 * _marginSize, _cellHeight),
                LocationF = new PointF(_marginSize, tableTop)
            };
            // Cells are added between BeginInit and EndInit so the table does not resize its cells
            // on each addition.
            table.BeginInit();

            var tableRow = new XRTableRow
            {
                Name = $"{elementNamePrefix}row",
                CanGrow = true,
                SizeF = new SizeF(report.PageWidth - 2 * _marginSize, _cellHeight)
            };
            table.Rows.Add(tableRow);

            // fieldCount starts at 1 so that it equals fields on the last field, which then takes
            // whatever width remains.
            var fieldCount = 1;
            var pagePosition = 0f; //start of page
            var fields = logInfo.FieldDefs().Count();
            // Widths are split evenly and rounded to two decimals. If PageWidth were 1100 with
            // three fields, the usable 1060 gives 353.33 for each cell, and the last cell gets
            // 1060 - 706.66 = 353.34, so rounding drift ends up in the final cell.
            var cellWidth = (float)Math.Round((report.PageWidth - 2 * _marginSize) / fields, 2);

            foreach (var fieldDef in logInfo.FieldDefs())
            {
                // Stops adding cells once the running position reaches the page width, so fields
                // past that point get no cell.
                if (pagePosition >= report.PageWidth) { break; }

                var cellAdjustedWidth = cellWidth;
                // The last cell, or a cell that would pass the page width, is trimmed to the
                // remaining usable width.
                if (fieldCount == fields || (pagePosition + cellAdjustedWidth) > report.PageWidth)
                {
                    cellAdjustedWidth = report.PageWidth - 2 * _marginSize - pagePosition;
                }

                var reportCell = new XRTableCell()
                {
                    WidthF = cellAdjustedWidth,
                    CanGrow = true,
                    WordWrap = true,
                    TextAlignment = TextAlignment.MiddleLeft,
                    HeightF = _cellHeight,
                    StyleName = "Alnevan_Data1"
                };

                updateCell(reportCell, fieldDef); // custom updating for each cell, like expression bindings, static text, etc. 

                tableRow.Cells.Add(reportCell);

                pagePosition += cellAdjustedWidth;
                fieldCount++;
            }

            // AdjustSize runs before EndInit so the table fits its row, and the print-time handler
            // then sets the width back to the page width minus margins.
            table.AdjustSize();
            table.BeforePrint += tableBeforePrint;
            table.EndInit();

            return table;
        }

        /// <summary>
        /// Adds a report footer band with a single right-aligned total that counts rows using the
        /// first field only.
        /// </summary>
        private ReportGenerator addDataSummary(XtraReport report, LogInfo logInfo)
        {
            // get the summary of the first column we find
            var dataSummaryBand = new ReportFooterBand
            {
                Name = "ReportFooterBandSummary"
            };
            report.Bands.Add(dataSummaryBand);

            // Running over the whole report makes the summary cover all rows rather than a page or
            // group.
            var datasetCountText = new XRLabel()
            {
                Name = "totalItems",
                Summary = new XRSummary()
                {
                    Running = SummaryRunning.Report,
                    Func = SummaryFunc.Sum
                },
                LocationF = new PointF(report.PageWidth - (_marginSize + _summaryWidth), 0),
                SizeF = new SizeF(_summaryWidth, 30),
                StyleName = "Alnevan_Report_Summary",
                TextAlignment = TextAlignment.MiddleRight,
            };

            // With no field definitions the label has no binding and prints empty.
            var summary = logInfo.FieldDefs().FirstOrDefault();
            if (summary is not null)
            {
                datasetCountText.ExpressionBindings.Add(new ExpressionBinding("Text", $"'{_localize("Label_TotalItems")}  ' + sumCount([{summary.Path()}])"));
            }

            dataSummaryBand.Controls.Add(datasetCountText);

            return this;
        }

        #region --==## Event Handlers ##==--
        /// <summary>
        /// Runs just before the table prints and sets its width to the printed report's page width
        /// minus both margins, undoing any stretching from the horizontal anchor.
        /// </summary>
        private void tableBeforePrint(object sender, CancelEventArgs e)
        {
            var table = sender as XRTable;
            table.WidthF = table.RootReport.PageWidth - 2 * _marginSize;
        }
        #endregion

        #region --==## Helpers ##==--
        /// <summary>
        /// Only date, time, date-time and float cells get a format string; any other type prints
        /// its raw value.
        /// </summary>
        private void addFormatting(XRTableCell cell, FieldDef fieldDef)
        {
            var culture = getDateTimeFormat();

            switch (fieldDef.DataType())
            {
                case EntityAttributeDataType.Date:
                    cell.TextFormatString = "{0:" + culture.ShortDatePattern + "}";
                    break;
                case EntityAttributeDataType.Time:
                    cell.TextFormatString = "{0:" + culture.ShortTimePattern + "}";
                    break;
                case EntityAttributeDataType.DateTime:
                    // Doubled braces produce literal braces, so en-US yields {0:M/d/yyyy h:mm tt}.
                    cell.TextFormatString = $"{{0:{culture.ShortDatePattern} {culture.ShortTimePattern}}}";
                    break;
                case EntityAttributeDataType.Float:
                    // Floats show two decimals with group separators, for example 1234.5 prints as
                    // 1,234.50 in en-US.
                    cell.TextFormatString = "{0:n2}";
                    break;
            }
        }

        /// <summary>
        /// An explicit culture code takes precedence over the thread culture.
        /// </summary>
        private DateTimeFormatInfo getDateTimeFormat()
        {
            if (!string.IsNullOrEmpty(_cultureCode))
            {
                // An unknown culture name throws CultureNotFoundException here, which is not
                // caught while the cells are being built.
                return CultureInfo.GetCultureInfo(_cultureCode).DateTimeFormat;
            }
            return Thread.CurrentThread.CurrentCulture.DateTimeFormat;
        }
        #endregion
        #endregion
    }
}
