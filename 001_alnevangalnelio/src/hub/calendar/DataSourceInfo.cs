/*
 * Bundles a calendar configuration and a fetch result into one property-backed object, so both can
 * travel as properties. The configuration goes in as a nested section, while the fetch result is
 * stored as a JSON string written with Newtonsoft.Json. Each is also cached in a field, which
 * onPropertiesSet rebuilds on load.
 */
using alnevan.galnelio.calendar;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.property;
using Newtonsoft.Json;
using System;

namespace alnevan.galnelio.hub.calendar
{
    /// <summary>
    /// Contains the result of a fetch of the Data Sources of a calendar,
    /// along with the calendar configuration.
    /// </summary>
    public class DataSourceInfo : Propertied
    {
        #region Fields

        /// <summary>
        /// The getters return these cached objects rather than values read afresh from the
        /// properties.
        /// </summary>
        private CalendarConfiguration _calendarConfiguration = null;
        private FetchResult _fetchResult = null;

        #endregion Fields

        public CalendarConfiguration CalendarConfiguration() => _calendarConfiguration;
        public DataSourceInfo CalendarConfiguration(CalendarConfiguration calendarConfiguration)
        {
            _calendarConfiguration = calendarConfiguration;
            Properties.Properties("CalendarConfiguration", calendarConfiguration?.Properties);
            return this;
        }

        public FetchResult FetchResult() => _fetchResult;
        public DataSourceInfo FetchResult(FetchResult fetchResult)
        {
            _fetchResult = fetchResult;
            // The result is serialized at call time, so later changes to the passed FetchResult
            // are not reflected in the stored string until this setter runs again. A null argument
            // is serialized as the JSON text null.
            Properties.String("FetchResult", JsonConvert.SerializeObject(fetchResult));
            return this;
        }

        public Guid Id() => Properties.GuidOrDefault("Id", Guid.Empty).Value;
        public DataSourceInfo Id(Guid id)
        {
            Properties.Guid("Id", id);
            return this;
        }

        public DataSourceInfo() : base("DataSourceInfo") { }
        public DataSourceInfo(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var calendarConfigurationProperties = Properties.Properties("CalendarConfiguration");
            if (calendarConfigurationProperties != null)
            {
                _calendarConfiguration = new CalendarConfiguration(calendarConfigurationProperties);
            }
            var fetchResultJson = Properties.String("FetchResult");
            // Json.NET reads the text null back as null, so a stored null comes back as a null
            // field.
            if (!string.IsNullOrEmpty(fetchResultJson))
            {
                _fetchResult = JsonConvert.DeserializeObject<FetchResult>(fetchResultJson);
            }
        }
    }
}
