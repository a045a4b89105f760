/*
 * Converts Report objects to and from XML, and also builds them from stored Entity records. On
 * reading, createFromXml runs the base loader and then SetReportFromXml, which fills scalar fields
 * from named values and hands each nested part to its own loader: wizard, permission, parameters,
 * data sources, images, settings, file, sorts and filters. createXml writes the same parts in the
 * other direction. CreateFromEntity is a separate path that reads "Report."-prefixed entity
 * attributes instead of XML. The availability-group lists go through one EntityLoader held in a
 * static field and shared by every instance; the other sub-loaders are created per call, and those
 * that take a session get this loader's Session.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.xml;
using alnevan.galnelio.@file;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.export;
using alnevan.galnelio.entity.data;

#endregion

namespace alnevan.galnelio.report.loader
{
    /// <summary>
	/// Loader class that (de)serializes a <see cref="Report" /> object to/from an <see cref="XElement" />
	/// </summary>
	public class ReportLoader : AppResourceLoaderBase<Report>
	{
        /// <summary>
        /// Shared by every ReportLoader instance and used both to read and to write the
        /// AvailabilityGroups list; it is created once, with no session.
        /// </summary>
        static EntityLoader _entityLoader;

        /// <summary>
        /// Runs once before the type is first used, so _entityLoader is set before any instance
        /// method reads it.
        /// </summary>
        static ReportLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        #region constructor(s)

        /// <summary>
        /// Chains to the session constructor with a null session.
        /// </summary>
        public ReportLoader() : this(null)
        {
        }

        /// <summary>
        /// Passes "Report" and "Reports" as element names to the base loader, along with the
        /// session that sub-loaders later receive through Session.
        /// </summary>
        public ReportLoader(SessionInstance session) : base(XName.Get("Report"), XName.Get("Reports"), session)
        {
        }

        #endregion

        /// <summary>
        /// The key is copied into a new EntityKey, so the report does not share the entity's key
        /// object. Text attributes use "as string", so a missing or non-string value gives null
        /// instead of throwing. UserCanEdit and UserCanDelete are unboxed with no fallback, so the
        /// entity must carry them as bools, while the two download flags fall back to false. HubDef
        /// and SubscriptionCount are read without the "Report." prefix.
        /// </summary>
        public Report CreateFromEntity(Entity entity)
        {
            var report = new Report()
            {
                Key = new EntityKey { Id = entity.Key.Id, PartitionId = entity.Key.PartitionId},
                Name = entity.GetAttributeValue("Report.Name") as string,
                Description = entity.GetAttributeValue("Report.Description") as string,
                AppName = entity.GetAttributeValue("Report.AppName") as string,
                Author = entity.GetAttributeValue("Report.Author") as string,
                Editor = EnumHelper<ReportEditor>.Parse(entity.GetAttributeValue("Report.Editor") as string, ReportEditor.Default),
                Scope = EnumHelper<ReportScope>.Parse(entity.GetAttributeValue("Report.Scope") as string, ReportScope.DomainAndPartititon),
                Availability = EnumHelper<ReportAvailability>.Parse(entity.GetAttributeValue("Report.Availability") as string, ReportAvailability.Everyone),                
                CreatedDateTime = entity.GetAttributeValue("Report.CreatedDateTime") as string,
                LastModifiedDateTime = entity.GetAttributeValue("Report.LastModifiedDateTime") as string,
                CanUserEdit = (bool)entity.GetAttributeValue("Report.UserCanEdit"),
                CanUserDelete = (bool)entity.GetAttributeValue("Report.UserCanDelete"),
                HubDef = entity.GetValueText("HubDef"),
                CreatedById = entity.GetValueInteger("Report.CreatedById"),
                Label = entity.GetAttributeValue("Report.Label") as string,
                EnableXlsxDownload =  (bool)entity.GetAttributeValue("Report.EnableXlsxDownload", false),
                EnableCsvDownload = (bool)entity.GetAttributeValue("Report.EnableCsvDownload", false),
                SubscriptionCount = entity.GetValueInteger("SubscriptionCount")
            };

            // The list is assigned only when present, so a missing attribute leaves whatever
            // AvailabilityGroups the new Report starts with.
            List<Entity> availabilityGroups = entity.GetValueEntityMultiple("Report.AvailabilityGroups");
            if (availabilityGroups != null)
            {
                report.AvailabilityGroups = availabilityGroups;
            }

            return report;
        }

        #region public method(s)

        /// <summary>
        /// Same as the three-argument overload with no application-name fallback, so AppName stays
        /// whatever the XML holds.
        /// </summary>
        public void SetReportFromXml(Report report, XElement reportElement)
        {
            SetReportFromXml(report, reportElement, null);
        }

        /// <summary>
        /// Overwrites the report's fields from reportElement. Scalar fields are set on every call,
        /// while each nested part is touched only when its element exists, so a missing element
        /// keeps the value the report already had. DataSources and ReportImages are appended to
        /// rather than replaced, so those lists must already exist, and calling this twice on one
        /// report adds the items twice.
        /// </summary>
        public void SetReportFromXml(Report report, XElement reportElement, string appName)
        {
            XElement designerElement = reportElement.Element("Designer");
            if (designerElement != null)
            {
                // report.DesignerData must already be non-null, because only its Ref and Xml are
                // set here; Xml is set only when a StiSerializer child exists.
                report.DesignerData.Ref = designerElement.GetString("Ref");
                XElement stiSerializerElement = designerElement.Element("StiSerializer");
                if (stiSerializerElement != null)
                {
                    report.DesignerData.Xml = new XmlData(stiSerializerElement);
                }
            }

            var wizardElement = reportElement.Element("Wizard");
            // Called whether or not a Wizard element exists, so wizardElement may be null here.
            report.Wizard = new ReportWizardLoader().CreateFromXml(wizardElement);

            report.Name = reportElement.GetString("Name");            
            report.EnableXlsxDownload = reportElement.GetBool("EnableXlsxDownload");
            report.EnableCsvDownload = reportElement.GetBool("EnableCsvDownload");            
            report.SourceReportName = reportElement.GetString("SourceReportName");
            report.Label = reportElement.GetString("Label");
            report.Editor = EnumHelper<ReportEditor>.Parse(reportElement.GetString("Editor"), ReportEditor.Default);
            report.Type = EnumHelper<ReportTypeEnum>.Parse(reportElement.GetString("Type"), ReportTypeEnum.Report);
            report.Scope = EnumHelper<ReportScope>.Parse(reportElement.GetString("Scope"), ReportScope.DomainAndPartititon);
            report.Availability = EnumHelper<ReportAvailability>.Parse(reportElement.GetString("Availability"), ReportAvailability.Everyone);
            report.Description = reportElement.GetString("Description");
            report.AppName = reportElement.GetString("AppName");
            // Key gets both Id and PartitionId, while SourceKey gets only Id, leaving its
            // PartitionId at the EntityKey default.
            report.Key = new EntityKey { Id = reportElement.GetLong("Id"), PartitionId = reportElement.GetLong("PartitionId") };
            report.SourceKey = new EntityKey { Id = reportElement.GetLong("SourceId") };
            report.CreatedById = reportElement.GetLong("CreatedById");
            report.Author = reportElement.GetString("Author");
            report.CreatedDateTime = reportElement.GetString("CreatedDateTime");
            report.LastModifiedDateTime = reportElement.GetString("LastModifiedDateTime");
            report.IsAuthor = reportElement.GetBool("IsAuthor", false);
            report.PartitionName = reportElement.GetString("PartitionName");
            report.DateFormatShort = reportElement.GetString("DateFormatShort");
            report.DateFormatLong = reportElement.GetString("DateFormatLong");
            report.TimeFormatShort = reportElement.GetString("TimeFormatShort");
            report.TimeFormatLong = reportElement.GetString("TimeFormatLong");
            report.HubDef = reportElement.GetString("HubDef");
            // Read from an attribute of the report element rather than through GetString; the
            // null-conditional gives null when the attribute is absent.
            report.DataSourceName = reportElement.Attribute("DataSourceName")?.Value;

            // The caller's appName is only a fallback. For example, an XML AppName of "X" stays
            // "X", while an empty or missing AppName with appName "Y" becomes "Y".
            if (appName != null & string.IsNullOrEmpty(report.AppName))
            {
                report.AppName = appName;
            }

            var availabilityGroupsXml = reportElement.Element("AvailabilityGroups");
            if (availabilityGroupsXml != null)
            {
                // Replaces the list with a new one built by the shared entity loader.
                report.AvailabilityGroups = _entityLoader.CreateListFromXml(availabilityGroupsXml).ToList();
            }

            var permissionXml = reportElement.Element(PermissionXml.Permission);
            if (permissionXml != null)
            {
                var permissionLoader = new PermissionLoader();
                report.Permission = permissionLoader.CreateFromXml(permissionXml);
            }
            if (reportElement.Element("Parameters") != null)
            {
                // Parameters are read with this loader's Session, which ReportParameterLoader uses
                // to build its data helper.
                report.Parameters = new ReportParameterLoader(this.Session).CreateListFromXml(reportElement.Element("Parameters")).ToList();
            }

            if (reportElement.Element("DataSourceSchema") != null)
            {
                // Stores the element's inner content as a string; createXml runs it through
                // XmlDecodeFull and XElement.Parse when writing it back.
                report.DataSourceSchema = reportElement.Element("DataSourceSchema").GetInnerContent();
            }
            var dataSourcesNode = reportElement.Element("DataSources");

            if (dataSourcesNode != null)
            {
                // One loader is reused for all DataSource children, and only children with that
                // name are read.
                DataSourceLoader loader = new DataSourceLoader(Session);
                foreach (var item in dataSourcesNode.Elements("DataSource"))
                {
                    report.DataSources.Add(loader.CreateFromXml(item));
                }
            }
            var reportImagesNode = reportElement.Element("ReportImages");

            if (reportImagesNode != null)
            {
                ReportImageLoader loader = new ReportImageLoader(Session);
                foreach (var item in reportImagesNode.Elements("ReportImage"))
                {
                    report.ReportImages.Add(loader.CreateFromXml(item));
                }
            }
            XElement reportSettingsElement = reportElement.Element("ReportSettings");
            if (reportSettingsElement != null)
            {
                ReportSettingsLoader reportSettingsLoader = new ReportSettingsLoader();
                report.ReportSettings = reportSettingsLoader.CreateFromXml(reportSettingsElement);
            }

            XElement reportFileElement = reportElement.Element("ReportFile");
            if (reportFileElement != null)
            {
                FileItemLoader loader = new FileItemLoader();
                // The file item is read from a File child inside ReportFile, the wrapper shape
                // that createXml writes.
                report.ReportFile = loader.CreateFromXml(reportFileElement.Element("File"));
            }

            XElement sortsElement = reportElement.Element("Sorts");
            if (sortsElement != null)
            {
                // Wraps the Sorts element as a property collection named "Sorts" and exposes it as
                // typed ReportSort items.
                PropertyCollection properties = new PropertyCollection(sortsElement, "Sorts");
                report.Sorts = new PropertiedCollection<ReportSort>(properties);
            }
            // Filters are read from an element named "Report.Filters", and the property collection
            // is built with an empty name.
            XElement filtersElement = reportElement.Element("Report.Filters");
            if (filtersElement != null)
            {
                var properties = new PropertyCollection(filtersElement, "");
                report.Filters = new alnevan.galnelio.report.filter.FilterCollection(properties);
            }
        }

        #endregion

        #region method(s)

        /// <summary>
        /// Base fields are filled first, then SetReportFromXml runs with no application-name
        /// fallback.
        /// </summary>
        protected override void createFromXml(XElement reportXml, Report report)
        {
            base.createFromXml(reportXml, report);

            this.SetReportFromXml(report, reportXml);            
        }

        /// <summary>
        /// Writes the scalar values after the base fields. Each nested part then becomes a child
        /// element only when it is present, in this order: availability groups, permission,
        /// designer, wizard, parameters, schema, data sources, images, settings, file, sorts and
        /// filters.
        /// </summary>
        protected override void createXml(Report report, XElement reportXml)
        {
            base.createXml(report, reportXml);

            // report.Key, and report.SourceKey below, are dereferenced, so both must be set before
            // writing.
            reportXml.SetValue("Id", report.Key.Id);
            reportXml.SetValue("PartitionId", report.Key.PartitionId);
            reportXml.SetValue("PartitionName", report.PartitionName);
            reportXml.SetValue("IsAuthor", report.IsAuthor);
            reportXml.SetValue("SourceId", report.SourceKey.Id);
            reportXml.SetValue("CreatedById", report.CreatedById);
            reportXml.SetValue("Label", report.Label);
            reportXml.SetValue("AppName", report.AppName);
            reportXml.SetValue("SourceReportName", report.SourceReportName);
            reportXml.SetValue("Description", report.Description);
            reportXml.SetValue("Editor", report.Editor);
            reportXml.SetValue("Type", report.Type.ToString());
            reportXml.SetValue("Scope", report.Scope.ToString());
            reportXml.SetValue("Availability", report.Availability.ToString());
            reportXml.SetValue("Permission", report.Permission);
            reportXml.SetValue("Author", report.Author);
            reportXml.SetValue("CreatedDateTime", report.CreatedDateTime);
            reportXml.SetValue("LastModifiedDateTime", report.LastModifiedDateTime);
            reportXml.SetValue("DataSourceName", report.DataSourceName);
            reportXml.SetValue("DateFormatShort", report.DateFormatShort);
            reportXml.SetValue("DateFormatLong", report.DateFormatLong);
            reportXml.SetValue("TimeFormatShort", report.TimeFormatShort);
            reportXml.SetValue("TimeFormatLong", report.TimeFormatLong);
            reportXml.SetValue("EnableXlsxDownload", report.EnableXlsxDownload);
            reportXml.SetValue("EnableCsvDownload", report.EnableCsvDownload);
            reportXml.SetValue("HubDef", report.HubDef);

            if (report.AvailabilityGroups != null)
            {
                XElement availabilityGroupsXml = _entityLoader.CreateListXml(report.AvailabilityGroups, "AvailabilityGroups");
                reportXml.Add(availabilityGroupsXml);
            }

            if (report.Permission != null)
            {
                var permissionLoader = new PermissionLoader();
                reportXml.Add(permissionLoader.CreateXml(report.Permission));
            }

            // Designer XML is added only when it has a non-empty value, so a designer with just a
            // Ref produces a Designer element with no serializer child.
            if (report.DesignerData != null)
            {
                XElement designerEle = new XElement("Designer");
                designerEle.SetValue("Ref", report.DesignerData.Ref);
                if (report.DesignerData.Xml != null && !String.IsNullOrEmpty(report.DesignerData.Xml.Value))
                {
                    designerEle.Add(report.DesignerData.Xml.ToXml());
                }
                reportXml.Add(designerEle);
            }

            if (report.Wizard != null)
            {
                var wizardLoader = new ReportWizardLoader();

                reportXml.Add(wizardLoader.CreateXml(report.Wizard));
            }
            if (report.Parameters != null)
            {
                var loader = new ReportParameterLoader(Session);
                reportXml.Add(loader.CreateListXml(report.Parameters));
            }
            // The schema may be stored escaped one or more times. XmlDecodeFull restores markup
            // first, and XElement.Parse throws if the result is not a single well-formed element.
            if(!string.IsNullOrEmpty(report.DataSourceSchema))
                reportXml.Add(new XElement("DataSourceSchema", XElement.Parse(XmlDecodeFull(report.DataSourceSchema))));

            // An empty list writes no element. On reading, that is the same as a missing element
            // and leaves the target list untouched.
            if(report.DataSources != null && report.DataSources.Count > 0)
            {
                DataSourceLoader loader = new DataSourceLoader(Session);
                XElement dataSourcesXml = new XElement("DataSources");
                foreach (DataSource item in report.DataSources)
                {
                    dataSourcesXml.Add(loader.CreateXml(item));
                }
                reportXml.Add(dataSourcesXml);
            }

            if (report.ReportImages != null && report.ReportImages.Count > 0)
            {
                ReportImageLoader loader = new ReportImageLoader(Session);
                XElement reportImagesXml = new XElement("ReportImages");
                foreach (ReportImage item in report.ReportImages)
                {
                    reportImagesXml.Add(loader.CreateXml(item));
                }
                reportXml.Add(reportImagesXml);
            }
            if (report.ReportSettings != null)
            {
                ReportSettingsLoader reportSettingsLoader = new ReportSettingsLoader();
                reportXml.Add(reportSettingsLoader.CreateXml(report.ReportSettings));
            }

            if (report.ReportFile != null)
            {
                FileItemLoader loader = new FileItemLoader();
                // The file item XML is wrapped in a ReportFile element, the shape SetReportFromXml
                // expects.
                XElement reportFileXml = new XElement("ReportFile");
                reportFileXml.Add(loader.CreateXml(report.ReportFile));
                reportXml.Add(reportFileXml);
            }

            if (report.Sorts != null)
            {
                // The property collection builds its own element here, unlike the other parts,
                // whose wrapper elements are created in this method.
                var loader = report.Sorts.Properties.CreateXml();
                reportXml.Add(loader);
            }

            if (report.Filters != null)
            {                
                reportXml.Add(report.Filters.Properties.CreateXml());
            }            
        }

        /// <summary>
        /// Runs XmlDecode one level at a time until the text is markup, so text escaped several
        /// times over comes back as plain markup, and an ampersand escaped inside that markup is
        /// kept. For example "&amp;amp;lt;" becomes "&amp;lt;", then "&lt;", then "<". Text that is
        /// already markup gets no pass. A null source throws at TrimStart.
        /// </summary>
        public static string XmlDecodeFull(string source)
        {
            var result = source;
            while(!result.TrimStart().StartsWith("<"))
            {
                var decoded = result.XmlDecode();
                // Stops when a pass changes nothing, so text that never turns into markup, such as
                // "abc", ends the loop instead of repeating forever.
                if (decoded == result) break;
                result = decoded;
            }
            return result;
        }

        #endregion
    }
}
