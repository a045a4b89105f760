/*
 * Data source kind "Static" holding app, list and log identifiers as strings plus a
 * LogDataRequestEvent. The event is cached in _logDataRequestEvent and stored as JSON text under
 * "LogDataRequestEvent". The setter serializes it, and onPropertiesSet deserializes it back. The
 * FetchDataSource constructor copies whichever attributes are present through the same setters.
 */
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.property;
using alnevan.galnelio.staticapplication.log;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace alnevan.galnelio.datasource
{
    public class StaticDataSource : DataSourceBase
    {
        /// <summary>
        /// Cached event, kept in step with the JSON property by the setter and by onPropertiesSet.
        /// </summary>
        private LogDataRequestEvent? _logDataRequestEvent;

        public override string type => "Static";

        public StaticDataSource()
            : base("StaticDataSource")
        {
        }

        public StaticDataSource(FetchDataSource fetchDataSource)
            : base("StaticDataSource")
        {
            if (fetchDataSource.attributes.TryGetValue("AppId", out var jsonToken))
            {
                AppId(jsonToken.Value<string>());
            }

            if (fetchDataSource.attributes.TryGetValue("ListId", out jsonToken))
            {
                ListId(jsonToken.Value<string>());
            }

            if (fetchDataSource.attributes.TryGetValue("LogId", out jsonToken))
            {
                LogId(jsonToken.Value<string>());
            }

            // The attribute is read as a string value holding JSON text, not as a nested object,
            // and that text is then deserialized.
            if (fetchDataSource.attributes.TryGetValue("LogDataRequestEvent", out jsonToken))
            {
                _logDataRequestEvent = JsonConvert.DeserializeObject<LogDataRequestEvent>(jsonToken.Value<string>());
                // Passing the result through the setter also writes the serialized JSON into the
                // properties.
                LogDataRequestEvent(_logDataRequestEvent);
            }
        }

        public StaticDataSource(PropertyCollection properties)
            : base(properties)
        {
        }

        public StaticDataSource Label(string? label)
        {
            Properties.String("Label", label);
            return this;
        }

        public StaticDataSource Name(string? name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string? AppId() => Properties.String("AppId");

        public StaticDataSource AppId(string? appId)
        {
            Properties.String("AppId", appId);
            return this;
        }

        public string? ListId() => Properties.String("ListId");

        public StaticDataSource ListId(string? listId)
        {
            Properties.String("ListId", listId);
            return this;
        }

        public string? LogId() => Properties.String("LogId");

        public StaticDataSource LogId(string? logId)
        {
            Properties.String("LogId", logId);
            return this;
        }

        public LogDataRequestEvent? LogDataRequestEvent() => _logDataRequestEvent;

        public StaticDataSource LogDataRequestEvent(LogDataRequestEvent logDataRequestEvent)
        {
            _logDataRequestEvent = logDataRequestEvent;
            // The event becomes one string property of serialized JSON, which onPropertiesSet can
            // parse back.
            Properties.String("LogDataRequestEvent", JsonConvert.SerializeObject(logDataRequestEvent));
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // An absent property leaves the cached event unchanged; present text replaces it with
            // a newly deserialized instance.
            string? logDataRequestEvent = Properties.String("LogDataRequestEvent");
            if (logDataRequestEvent != null)
            {
                _logDataRequestEvent = JsonConvert.DeserializeObject<LogDataRequestEvent>(logDataRequestEvent);
            }
        }
    }
}
