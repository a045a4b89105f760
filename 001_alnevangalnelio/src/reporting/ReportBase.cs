/*
 * Abstract base for report definitions kept in a property collection, exposing Name, AppName and
 * Type, and rebuilding the concrete definition from stored properties through Create.
 * ReportCollection and ReportInstance both call Create to turn stored property sets back into
 * LegacyReport or DataSourceReport objects.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.reporting
{
    public abstract class ReportBase : Propertied
    {
        public ReportBase(string name) : base(name)
        {
        }

        public ReportBase(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name() => Properties.String("Name");

        public string AppName() => Properties.String("AppName");

        public ReportBase AppName(string appName)
        {
            Properties.String("AppName", appName);

            return this;
        }

        /// <summary>
        /// Type falls back to ReportTypeEnum.Report when no Type is stored.
        /// </summary>
        public ReportTypeEnum Type() => Properties.EnumOrDefault("Type", ReportTypeEnum.Report);

        public ReportBase Type(ReportTypeEnum type)
        {
            Properties.Enum("Type", type);

            return this;
        }

        /// <summary>
        /// Picks the subclass by comparing PropertyName with the class names; any other name
        /// returns null instead of throwing, so callers must handle a null result.
        /// </summary>
        public static ReportBase Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case nameof(LegacyReport):
                    return new LegacyReport(properties);

                case nameof(DataSourceReport):
                    return new DataSourceReport(properties);
            }

            return null;
        }
    }
}
