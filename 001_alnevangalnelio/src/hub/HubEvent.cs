/*
 * Base class for hub events. Every field lives in a property collection, so an event can be
 * serialized and rebuilt. Nested objects (hub path, host service logs, user events, context
 * parameters, entries) are also cached as typed wrappers, and each setter writes both the cache
 * and the nested properties. onPropertiesSet rebuilds the caches from the stored collections. The
 * generic HubEvent<T> adds setters that return the concrete event type for chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hostservicelog;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.bindingSource;
using alnevan.galnelio.service;
using alnevan.galnelio.userevent;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public abstract class HubEvent : Propertied
    {
        protected static class Names
        {
            public const string HubPath = "HubPath";
            public const string AppName = "AppName";
            public const string Extensions = "Extensions";
            public const string PartitionId = "PartitionId";
            public const string DomainPartitionId = "DomainPartitionId";
            public const string EntityIds = "EntityIds";
            public const string HostServiceLogs = "HostServiceLogs";
            public const string EventId = "EventId";

            public const string ContextParameters = "ContextParameters";
            
            public const string ExplicitHubDef = "ExplicitHubDef";
            public const string Entries = "Entries";
            public const string UserEvents = "UserEvents";
        }

        /// <summary>
        /// Typed views over nested property collections. They must stay in step with Properties,
        /// which is why each setter writes both.
        /// </summary>
        protected HubPath _hubPath;
        protected HostServiceLogs _hostServiceLogs;
        protected UserEvents _userEvents;
        protected HubContextParameters _contextParameters;

        /// <summary>
        /// Created on the first non-empty Entries call; until then Entries() yields an empty
        /// sequence.
        /// </summary>
        private EntryCollection _entryCollection;

        public abstract string EventName { get; }
        public abstract string GetEventLabel();

        /// <summary>
        /// Excluded from Json.NET serialization and not stored in Properties, so it is absent on an
        /// event rebuilt from properties.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bindingSource.BindingSource[] BindingSources { get; set; }

        /// <summary>
        /// The path to the def that the event should run within
        /// </summary>
        public HubPath HubPath()
        {
            return _hubPath;
        }

        /// <summary>
        /// Besides storing the path, sets AppName from the path's hub def, but only when no app
        /// name is set yet, so an explicit app name is kept. A null path clears the stored path and
        /// leaves AppName alone.
        /// </summary>
        public HubEvent HubPath(HubPath hubPath)
        {
            _hubPath = hubPath;
            Properties.Properties(Names.HubPath, hubPath == null ? null : hubPath.Properties);
            if (string.IsNullOrEmpty(AppName()))
            {
                if (!string.IsNullOrEmpty(hubPath?.HubDef()))
                {
                    AppName(galnelio.utility.ObjectNameHelper.GetAppNameFromRefValue(hubPath.HubDef()));
                }
            }
            return this;
        }

        public HubEvent(string name)
            : base(name)
        { }

        /// <summary>
        /// Goes through the HubPath setter rather than the field, so AppName is derived from the
        /// path.
        /// </summary>
        public HubEvent(string name, HubPath hubPath)
            : base(name)
        {
            this.HubPath(hubPath);
        }

        public HubEvent(PropertyCollection properties)
            : base(properties)
        { }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public HubEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public string Extensions()
        {
            return Properties.String(Names.Extensions);
        }

        public HubEvent Extensions(string extensions)
        {
            Properties.String(Names.Extensions, extensions);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public long? DomainPartitionId()
        {
            return Properties.LongOrDefault(Names.DomainPartitionId);
        }

        /// <summary>
        /// Parses the comma-joined string written by the setter; for example "12,7" gives [12, 7].
        /// An unset or empty value yields null rather than an empty array, and a part that is not a
        /// number makes long.Parse throw.
        /// </summary>
        public long[] EntityIds()
        {
            var value = Properties.String(Names.EntityIds);

            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            return value.Split(',').Select(long.Parse).ToArray();
        }

        /// <summary>
        /// Null or empty input clears the key, so reading back gives null; [3, 5] is stored as
        /// "3,5".
        /// </summary>
        public HubEvent EntityIds(params long[] entityIds)
        {
            if (entityIds == null || entityIds.Length == 0)
            {
                Properties.String(Names.EntityIds, null);
            }
            else
            {
                Properties.String(Names.EntityIds, String.Join(",", entityIds));
            }

            return this;
        }

        public string ExplicitHubDef()
        {
            return Properties.String(Names.ExplicitHubDef);
        }

        /// <summary>
        /// Creates a parameter set on demand but does not attach it to this event's Properties; the
        /// ContextParameters(HubContextParameters) setter does that.
        /// </summary>
        public HubContextParameters ContextParameters()
        {
            if (_contextParameters == null)
            {
                _contextParameters = new HubContextParameters();
            }

            return _contextParameters;
        }

        /// <summary>
        /// Returns the cached parameters without creating them, so callers can tell "never set"
        /// apart.
        /// </summary>
        public HubContextParameters ContextParametersOrNull()
        {
            return _contextParameters;
        }

        public HubEvent ContextParameters(HubContextParameters contextParameters)
        {
            _contextParameters = contextParameters;
            Properties.Properties(Names.ContextParameters, contextParameters == null ? null : contextParameters.Properties);
            return this;
        }

        /// <summary>
        /// Reads Guid.Empty when no id is stored; HubController assigns a fresh id on each submit.
        /// </summary>
        public Guid EventId()
        {
            return Properties.GuidOrDefault(Names.EventId, Guid.Empty).Value;
        }

        public HubEvent EventId(Guid eventId)
        {
            Properties.Guid(Names.EventId, eventId);
            return this;
        }

        public HostServiceLogs HostServiceLogs()
        {
            return _hostServiceLogs;
        }

        /// <summary>
        /// A null argument clears both the cache and the stored collection.
        /// </summary>
        public HubEvent HostServiceLogs(HostServiceLogs hostServiceLogs)
        {
            _hostServiceLogs = hostServiceLogs;
            Properties.Properties(Names.HostServiceLogs, _hostServiceLogs?.Properties);
            return this;
        }

        public UserEvents UserEvents()
        {
            return _userEvents;
        }

        public HubEvent UserEvents(UserEvents userEvents)
        {
            _userEvents = userEvents;
            Properties.Properties(Names.UserEvents, _userEvents?.Properties);
            return this;
        }

        /// <summary>
        /// Returns top-level entries only; AllEntries flattens each entry's own AllEntries.
        /// </summary>
        public IEnumerable<Entry> Entries()
        {
            return _entryCollection ?? Enumerable.Empty<Entry>();
        }

        /// <summary>
        /// Appends rather than replaces. Null or empty input does nothing and never creates the
        /// collection. The collection sits on a new nested Entries property, so added entries are
        /// serialized with the event.
        /// </summary>
        public HubEvent Entries(IEnumerable<Entry> entries)
        {
            if (entries != null && entries.Any())
            {
                if (_entryCollection == null)
                {
                    _entryCollection = new EntryCollection(Properties.New(Names.Entries));
                }

                _entryCollection.AddRange(entries);
            }

            return this;
        }

        public HubEvent Entry(Entry entry)
        {
            return Entries(new[] { entry });
        }

        public IEnumerable<Entry> AllEntries()
        {
            return Entries()
                .SelectMany(o => o.AllEntries());
        }

        /// <summary>
        /// Stored under a literal key; reads back as null when unset.
        /// </summary>
        public ServiceCallPriority? ServiceCallPriority()
        {
            return Properties.EnumOrNull<ServiceCallPriority>("ServiceCallPriority");
        }

        public HubEvent ServiceCallPriority(ServiceCallPriority? serviceCallPriority)
        {
            Properties.Enum("ServiceCallPriority", serviceCallPriority);
            return this;
        }

        /// <summary>
        /// Rebuilds each typed cache from its nested collection. A missing key leaves that cache as
        /// it was rather than clearing it.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var hubPath = Properties.Properties(Names.HubPath);
            if (hubPath != null)
            {
                _hubPath = new HubPath(hubPath);
            }

            var hostServiceLogs = Properties.Properties(Names.HostServiceLogs);
            if (hostServiceLogs != null)
            {
                _hostServiceLogs = new HostServiceLogs(hostServiceLogs);
            }

            var userEvents = Properties.Properties(Names.UserEvents);
            if (userEvents != null)
            {
                _userEvents = new UserEvents(userEvents);
            }

            var contextPropColl = Properties.Properties(Names.ContextParameters);
            if(contextPropColl != null)
            {
                _contextParameters = new HubContextParameters(contextPropColl);
            }

            var entries = Properties.Properties(Names.Entries);
            if (entries != null)
            {
                _entryCollection = new EntryCollection(entries);
            }
        }
    }

    /// <summary>
    /// T is the concrete event type, so these setters return it via this as T and chained calls
    /// keep the derived type.
    /// </summary>
    public abstract class HubEvent<T> : HubEvent where T : HubEvent<T>
    {
        public T PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this as T;
        }

        public T DomainPartitionId(long? domainPartitionId)
        {
            Properties.Long(Names.DomainPartitionId, domainPartitionId);
            return this as T;
        }

        public T ExplicitHubDef(string explicitHubDef)
        {
            Properties.String(Names.ExplicitHubDef, explicitHubDef);
            return this as T;
        }

        /// <summary>
        /// Unlike the base HubPath setter, this stores the path without deriving AppName from it.
        /// </summary>
        public T Path(HubPath hubPath)
        {
            _hubPath = hubPath;
            Properties.Properties(Names.HubPath, _hubPath?.Properties);
            return this as T;
        }

        public HubEvent(string name)
            : base(name)
        { }

        public HubEvent(string name, HubPath hubPath)
            : base(name, hubPath)
        { }

        public HubEvent(PropertyCollection properties)
            : base(properties)
        { }
    }
}
