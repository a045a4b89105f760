/*
 * Base for data sources that read a log. It adds the hub definition, log label, optional log id
 * and a child-partition flag to the app fields. Fluent setters are generic extensions, so chained
 * calls keep the concrete type. The converter turns older stored log sources into current types.
 * Sources holding a legacy "GroupBy" key become a LogGroupingDataSourceDef, with the path and
 * optional date part moved into a Grouping object. All other sources are renamed to "LogAggregate"
 * and loaded as LogAggregateDataSourceDef.
 */
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
	public abstract class LogDataSourceDef : AppDataSourceDef
	{
		protected LogDataSourceDef (string name) : base (name) { }
		protected LogDataSourceDef (PropertyCollection properties) : base (properties) { }

	    public string HubDef ()
	    {
	        return Properties.String("HubDef");
	    }

	    public string LogLabel()
	    {
	        return Properties.String("LogLabel");
	    }

	    public long? LogId()
	    {
	        // Returns null when no log id is stored.
	        return Properties.LongOrDefault("LogId", (long?)null);
	    }

		public bool IncludeChildPartitions ()
		{
			// Reads false when the flag is absent.
			return Properties.BoolOrDefault("IncludeChildPartitions", false).Value;
		}
    }

	public static class LogDataSourceDefExtensions
	{
        /// <summary>
        /// Generic so `source.HubDef("h")` returns the concrete subtype; a null receiver is
        /// returned unchanged without error.
        /// </summary>
        public static TLogDataSourceDef HubDef<TLogDataSourceDef>(this TLogDataSourceDef logDataSourceDef, string hubDef)
	        where TLogDataSourceDef : LogDataSourceDef
	    {
	        (logDataSourceDef as LogDataSourceDef)?.Properties.String("HubDef", hubDef);
            return logDataSourceDef;
        }

        public static TLogDataSourceDef LogLabel<TLogDataSourceDef>(this TLogDataSourceDef logDataSourceDef, string logLabel)
            where TLogDataSourceDef : LogDataSourceDef
	    {
	        (logDataSourceDef as LogDataSourceDef)?.Properties.String("LogLabel", logLabel);
            return logDataSourceDef;
        }

        /// <summary>
        /// Accepts a nullable id and passes null through to the store unchanged.
        /// </summary>
        public static TLogDataSourceDef LogId<TLogDataSourceDef>(this TLogDataSourceDef logDataSourceDef, long? logId)
            where TLogDataSourceDef : LogDataSourceDef
	    {
	        (logDataSourceDef as LogDataSourceDef)?.Properties.Long("LogId", logId);
            return logDataSourceDef;
        }

        public static TLogDataSourceDef IncludeChildPartitions<TLogDataSourceDef>(this TLogDataSourceDef logDataSourceDef, bool includeChildPartitions)
	        where TLogDataSourceDef : LogDataSourceDef
	    {
	        (logDataSourceDef as LogDataSourceDef)?.Properties.Bool("IncludeChildPartitions", includeChildPartitions);
            return logDataSourceDef;
        }
    }

	public static class LogDataSourceDefBackwardsCompatibilityConverter
    {
        /// <summary>
        /// Key names of the legacy grouping format that the converter looks for and removes.
        /// </summary>
        static class Names
        {
            public const string GroupBy = "GroupBy";
            public const string GroupByDatePart = "GroupByDatePart";
        }

        public static LogDataSourceDef Convert (PropertyCollection properties)
        {
            // The legacy "GroupBy" key decides the target type; e.g. stored GroupBy "Status" with
            // no GroupByDatePart gives a grouping source with Path "Status" and DatePart null.
            if (properties.Contains(Names.GroupBy))
            {
                properties = new PropertyCollection(properties, "LogGrouping");

                // Path and date part are read before the keys are cleared below; clearing first
                // would lose them.
                var path = properties.String(Names.GroupBy);

                query.DatePart datePart = null;
                var datePartProperties = properties.Properties(Names.GroupByDatePart);
                if (datePartProperties != null)
                    datePart = new query.DatePart(datePartProperties);

                // Removes the legacy keys so the converted source no longer carries them alongside
                // the new Grouping.
                properties.String(Names.GroupBy, null);
                properties.Properties(Names.GroupByDatePart, null);

                return new LogGroupingDataSourceDef(properties)
                    .Grouping(new hub.query.grouping.Grouping().Path(path).DatePart(datePart));
            }

            // Any source without the legacy key is relabelled "LogAggregate" and loaded as an
            // aggregate source.
            properties = new PropertyCollection(properties, "LogAggregate");
            return new LogAggregateDataSourceDef(properties);
        }
    }
}
