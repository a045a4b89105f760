/*
 * Hub event that carries a log name, log data and an optional start/end date range. All of these
 * live in the event's property collection under the keys in Names, so they survive serialization.
 * Setters return the event for chaining, and the date getters fall back to a default that the
 * caller supplies.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class GetDomainDataEvent : HubEvent<GetDomainDataEvent>
    {
        private HubInfo _hubInfo;

        public override string EventName { get { return Names.GetDomainData; } }

        public string LogName()
        {
            return Properties.String(Names.LogName);
        }

        public GetDomainDataEvent LogName(string logName)
        {
            Properties.String(Names.LogName, logName);
            return this;
        }

        public string LogData()
        {
            return Properties.String(Names.LogData);
        }

        public GetDomainDataEvent LogData(string logData)
        {
            Properties.String(Names.LogData, logData);
            return this;
        }

        public GetDomainDataEvent Start(DateTime? start)
        {
            Properties.Date(Names.Start, start);
            return this;
        }

        /// <summary>
        /// There is no plain Start() getter, so callers read the date here; passing null as the
        /// default gives null when no start is stored.
        /// </summary>
        public DateTime? StartOrDefault(DateTime? startDefault)
        {
            return Properties.DateOrDefault(Names.Start, startDefault);
        }

        public GetDomainDataEvent End(DateTime? end)
        {
            Properties.Date(Names.End, end);
            return this;
        }

        public DateTime? EndOrDefault(DateTime? endDefault)
        {
            return Properties.DateOrDefault(Names.End, endDefault);
        }

        /// <summary>
        /// New events take the GetDomainData name. The PropertyCollection constructor rebuilds an
        /// event from stored properties instead.
        /// </summary>
        public GetDomainDataEvent()
            : base(Names.GetDomainData)
        { }

        public GetDomainDataEvent(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// The event's label is its log name.
        /// </summary>
        public override string GetEventLabel()
        {
            return LogName();
        }

        private static class Names
        {
            public const string GetDomainData = "GetDomainData";
            public const string LogName = "LogName";
            public const string LogData = "LogData";
            public const string Start = "Start";
            public const string End = "End";
        }
    }
}
