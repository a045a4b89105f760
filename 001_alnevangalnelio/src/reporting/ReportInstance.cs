/*
 * Holds one saved report as flat properties: ids, names, type, ownership, availability, timestamps
 * and edit rights, each read and written through fluent getter and setter pairs over the inherited
 * Properties store. A report definition can be attached, and setPropertiesFromReportDefinition
 * then copies its fields onto the instance, while the definition's own properties are kept under
 * "ReportDefinition". When properties are loaded, onPropertiesSet rebuilds the definition and the
 * availability group list from the stored nested sets, so the two private fields stay in step with
 * the property store.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.report.enums;

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.reporting
{
    public class ReportInstance : Propertied
    {
        /// <summary>
        /// Object form of the nested "ReportDefinition" properties; set by the ReportDefinition
        /// setter or rebuilt in onPropertiesSet.
        /// </summary>
        private ReportBase _reportDefinition;
        /// <summary>
        /// Null until a group is added or loaded; AvailabilityGroups() hides the null behind an
        /// empty sequence.
        /// </summary>
        private ReportAvailabilityGroupCollection _availabilityGroups;

        public ReportInstance() : base("ReportInstance")
        {
        }

        public ReportInstance(PropertyCollection properties) : base(properties)
        {
        }

        public ReportBase ReportDefinition() => _reportDefinition;

        /// <summary>
        /// Stores the reference, mirrors the definition's properties under "ReportDefinition" (null
        /// when the definition is null), then copies its fields onto this instance. The copy step
        /// calls Name() on the definition, so a null argument throws a NullReferenceException.
        /// </summary>
        public ReportInstance ReportDefinition(ReportBase reportDefinition)
        {
            _reportDefinition = reportDefinition;

            Properties.Properties("ReportDefinition", reportDefinition?.Properties);

            setPropertiesFromReportDefinition(reportDefinition);

            return this;
        }

        /// <summary>
        /// Unset Id and PartitionId read as 0, the same value the legacy copy below treats as
        /// having no id.
        /// </summary>
        public long Id() => Properties.LongOrDefault("Id", 0L).Value;

        public ReportInstance Id(long id)
        {
            Properties.Long("Id", id);

            return this;
        }

        public long PartitionId() => Properties.LongOrDefault("PartitionId", 0L).Value;

        public ReportInstance PartitionId(long partitionId)
        {
            Properties.Long("PartitionId", partitionId);

            return this;
        }

        public string AppName() => Properties.String("AppName");

        public ReportInstance AppName(string appName)
        {
            Properties.String("AppName", appName);

            return this;
        }

        public string Name() => Properties.String("Name");

        public ReportInstance Name(string name)
        {
            Properties.String("Name", name);

            return this;
        }

        public ReportTypeEnum Type() => Properties.EnumOrDefault("Type", ReportTypeEnum.Report);

        public ReportInstance Type(ReportTypeEnum reportType)
        {
            Properties.Enum("Type", reportType);

            return this;
        }

        public string Title() => Properties.String("Title");

        public ReportInstance Title(string title)
        {
            Properties.String("Title", title);

            return this;
        }

        public string Description() => Properties.String("Description");

        public ReportInstance Description(string description)
        {
            Properties.String("Description", description);

            return this;
        }

        /// <summary>
        /// Unlike Id, CreatedById stays nullable, so an unset creator reads as null rather than 0.
        /// </summary>
        public long? CreatedById() => Properties.LongOrDefault("CreatedById");

        public ReportInstance CreatedById(long? createdById)
        {
            Properties.Long("CreatedById", createdById);

            return this;
        }

        public string HubDef() => Properties.String("HubDef");

        public ReportInstance HubDef(string hubDef)
        {
            Properties.String("HubDef", hubDef);

            return this;
        }

        public string Author() => Properties.String("Author");

        public ReportInstance Author(string author)
        {
            Properties.String("Author", author);

            return this;
        }

        /// <summary>
        /// IsAuthor and the UserCan flags read false when unset.
        /// </summary>
        public bool IsAuthor() => Properties.BoolOrDefault("IsAuthor", false).Value;

        public ReportInstance IsAuthor(bool isAuthor)
        {
            Properties.Bool("IsAuthor", isAuthor);

            return this;
        }

        public ReportAvailability Availability() => Properties.EnumOrDefault("Availability", ReportAvailability.Everyone);

        public ReportInstance Availability(ReportAvailability availability)
        {
            Properties.Enum("Availability", availability);

            return this;
        }

        public IEnumerable<ReportAvailabilityGroup> AvailabilityGroups() => _availabilityGroups ?? OrderedHelper<ReportAvailabilityGroup>.Empty;

        /// <summary>
        /// Appends one group; the collection is created on first use over a new
        /// "AvailabilityGroups" property set.
        /// </summary>
        public ReportInstance AvailabilityGroups(ReportAvailabilityGroup availabilityGroup)
        {
            if (_availabilityGroups == null)
            {
                _availabilityGroups = new ReportAvailabilityGroupCollection(Properties.New("AvailabilityGroups"));
            }

            _availabilityGroups.Add(availabilityGroup);

            return this;
        }

        public DateTime? CreatedDateTime() => Properties.DateTimeOrDefault("CreatedDateTime");

        public ReportInstance CreatedDateTime(DateTime? dateTime)
        {
            Properties.DateTime("CreatedDateTime", dateTime);

            return this;
        }

        public DateTime? LastModifiedDateTime() => Properties.DateTimeOrDefault("LastModifiedDateTime");

        public ReportInstance LastModifiedDateTime(DateTime? dateTime)
        {
            Properties.DateTime("LastModifiedDateTime", dateTime);

            return this;
        }

        public bool UserCanEdit() => Properties.BoolOrDefault("UserCanEdit", false).Value;

        public ReportInstance UserCanEdit(bool userCanEdit)
        {
            Properties.Bool("UserCanEdit", userCanEdit);

            return this;
        }

        public bool UserCanDelete() => Properties.BoolOrDefault("UserCanDelete", false).Value;

        public ReportInstance UserCanDelete(bool userCanDelete)
        {
            Properties.Bool("UserCanDelete", userCanDelete);

            return this;
        }

        public long SubscriptionCount() => Properties.LongOrDefault("SubscriptionCount", 0L).Value;

        public ReportInstance SubscriptionCount(long count)
        {
            Properties.Long("SubscriptionCount", count);

            return this;
        }

        /// <summary>
        /// ClassType reads Unknown until a definition sets Legacy or DataSource.
        /// </summary>
        public ReportClassType ClassType() => Properties.EnumOrDefault("ClassType", ReportClassType.Unknown);

        public ReportInstance ClassType(ReportClassType classType)
        {
            Properties.Enum("ClassType", classType);

            return this;
        }

        public bool IsPreRelease() => Properties.BoolOrDefault("IsPreRelease", false).Value;

        public ReportInstance IsPreRelease(bool isPreRelease)
        {
            Properties.Bool("IsPreRelease", isPreRelease);

            return this;
        }

        /// <summary>
        /// Runs after properties are loaded. The definition is rebuilt first and its fields copied,
        /// then the stored "AvailabilityGroups" set, when present, replaces the groups field with a
        /// collection over that stored data.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var def = Properties.Properties("ReportDefinition");

            if (def != null)
            {
                _reportDefinition = ReportBase.Create(def);

                setPropertiesFromReportDefinition(_reportDefinition);
            }

            var availabilityGroups = Properties.Properties("AvailabilityGroups");

            if (availabilityGroups != null)
            {
                _availabilityGroups = new ReportAvailabilityGroupCollection(availabilityGroups);
            }
        }

        /// <summary>
        /// Copies Name and AppName from every definition, then fields per concrete kind; any other
        /// kind gets only those two.
        /// </summary>
        private void setPropertiesFromReportDefinition(ReportBase reportDefinition)
        {
            Name(reportDefinition.Name());
            AppName(reportDefinition.AppName());

            switch (reportDefinition)
            {
                case LegacyReport legacy:
                    var report = legacy.Report();

                    // A null Key makes the lifted comparison false, so ids are copied only for a
                    // stored report: Key.Id 42 copies Id and PartitionId, Key.Id 0 leaves the
                    // instance's current ids (0 if unset).
                    if (report.Key?.Id > 0L)
                    {
                        Id(report.Key.Id);
                        PartitionId(report.Key.PartitionId);
                    }

                    Type(report.Type);
                    ClassType(ReportClassType.Legacy);
                    Availability(report.Availability);
                    Title(report.Label);
                    Description(report.Description);
                    CreatedById(report.CreatedById);
                    Author(report.Author);
                    HubDef(report.HubDef);

                    // Each group entity becomes a ReportAvailabilityGroup carrying its key ids and
                    // its "Name" text, appended through AvailabilityGroups(...).
                    if (report.AvailabilityGroups != null)
                    {
                        foreach (Entity group in report.AvailabilityGroups)
                        {
                            AvailabilityGroups(new ReportAvailabilityGroup()
                                .Id(group.Key.Id)
                                .PartitionId(group.Key.PartitionId)
                                .Name(group.GetValueText("Name")));
                        }
                    }
                    break;

                // Data-source definitions always count as plain reports; ids, availability,
                // creator and hub definition are left as they were.
                case DataSourceReport dataSource:
                    Type(ReportTypeEnum.Report);
                    ClassType(ReportClassType.DataSource);
                    Title(dataSource.Title());
                    Author(dataSource.Author());
                    Description(dataSource.Description());
                    IsPreRelease(dataSource.IsPreRelease());
                    break;
            }
        }
    }
}
