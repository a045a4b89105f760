/*
 * Json.NET data model for project and app configuration. ProjectConfiguration holds fixed sections
 * as StaticAppConfiguration objects, whose JSON properties all land in one JToken dictionary. It
 * also holds a map of DynamicAppConfiguration objects that group typed sections. AreaConfiguration
 * writes its string Values as top-level JSON properties beside SourceType. When reading, it
 * collects unknown properties in a temporary buffer, and a deserialization callback copies them
 * back into Values. The null-ignore settings keep unset members out of the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using alnevan.galnelio.utility;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;
using static System.String;
using alnevan.galnelio.cost.feature.configuration;

namespace alnevan.galnelio.Configuration.KpiModels
{
    /// <summary>
    /// Holds string key-value pairs plus a SourceType; in JSON each pair sits directly beside
    /// SourceType rather than inside a nested object.
    /// </summary>
    public class AreaConfiguration
    {
        public AreaConfiguration()
        {
            // Values has to exist before reading ends, because OnDeserializedValues writes into it
            // and the JSON never replaces it.
            Values = new Dictionary<string, string>();
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public SourceType SourceType { get; internal set; }

        [JsonIgnore]
        public Dictionary<string, string> Values { get; set; }

        /// <summary>
        /// Non-null only between the two deserialization callbacks; while it is set, the
        /// ValuesJToken getter hands this dictionary to Json.NET, so unmatched properties are
        /// collected here.
        /// </summary>
        private Dictionary<string, JToken> _readValues;

        /// <summary>
        /// The getter only, rebuilt from Values on every call, except while reading, when it collects
        /// the keys that are then copied into Values.
        /// </summary>
        [JsonExtensionData]
        public Dictionary<string, JToken> ValuesJToken
        {
            get => _readValues ?? Values.ToDictionary(kv => kv.Key, kv => JToken.FromObject(kv.Value));
        }

        [OnDeserializing]
        private void OnDeserializingValues(StreamingContext context)
        {
            // Creating the buffer before reading makes the getter return it, so incoming extra
            // properties are not added to a throwaway dictionary built from Values.
            _readValues = new Dictionary<string, JToken>();
        }

        [OnDeserialized]
        private void OnDeserializedValues(StreamingContext context)
        {
            // Example: reading {"Color":"red","Size":3} leaves both in the buffer, and this loop
            // stores Values["Color"]="red" and Values["Size"]="3", overwriting existing keys of
            // the same name.
            foreach (var kv in _readValues)
            {
                Values[kv.Key] = kv.Value?.ToString();
            }
            // Clearing the buffer switches the getter back to building from Values, so later
            // serialization reflects edits made to Values.
            _readValues = null;
        }
    }

    /// <summary>
    /// Members whose value is null are left out of the JSON.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    class CurrencyRateConfiguration
    {
        public Dictionary<string, decimal> Rates { get; set; }
        public string CurrencyCode { get; internal set; }
        public decimal? Rate { get; internal set; }
        public DateTime? EffectiveDate { get; internal set; }
        public bool IsActive { get; internal set; }
    }

    public class CurrencyRateTypeConfiguration
    {
        public bool Included { get; set; }
        public bool BaseLineRate { get; set; }
        public bool FloatingRate { get; set; }
    }

    /// <summary>
    /// Null sections are omitted from the JSON, and the two name properties are never serialized,
    /// so after reading they hold only what code assigns.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class DynamicAppConfiguration
    {
        public DynamicAppConfiguration() { }

        /// <summary>
        /// Both names start as the given app name.
        /// </summary>
        public DynamicAppConfiguration(string appName)
        {
            InternalAppName = appName;
            DisplayName = appName;
        }

        [JsonIgnore]
        public string InternalAppName { get; set; }

        [JsonIgnore]
        public string DisplayName { get; set; }

        public Workflow.WorkflowConfiguration Workflows { get; set; }

        public PortableViewConfiguration PortableViews { get; set; }

        public Defaults.DefaultsConfiguration Defaults { get; set; }

        public Lookups.LookupsConfiguration Lookups { get; set; }

        public AreaConfiguration FieldGroups { get; set; }

        public WorkBreakdownConfiguration WorkBreakdown { get; set; }

        public Fields.FieldsConfiguration Fields { get; set; }

        public General.GeneralConfiguration General { get; set; }

        public Settings.AppSettingsConfiguration Settings { get; set; }

        public AutoNumbers.AutoNumbersConfiguration AutoNumbers { get; internal set; }

        /// <summary>
        /// True when at least one section is non-null; a default-constructed instance returns
        /// false.
        /// </summary>
        internal bool ShouldRender()
        {
            return !(Workflows == null && PortableViews == null && Defaults == null &&
                Lookups == null && FieldGroups == null && WorkBreakdown == null && Fields == null &&
                General == null && Settings == null && AutoNumbers == null && PortableViews == null);
        }
    }

    public class PortableViewConfiguration
    {
        public Dictionary<string, PortableViews.PortableViewTemplate> Templates { get; set; }
        public Dictionary<string, PortableViews.PortableViewViewConfiguration> Views { get; set; }
        public Dictionary<string, Dictionary<string, bool>> TemplateConfigurations { get; set; }
    }

    public class PortableViewTemplateConfiguration
    {
        public string FileName { get; set; }
    }

    public class ProjectConfiguration
    {
        /// <summary>
        /// Applications starts empty and GeneratedTimestamp records the UTC creation time; the
        /// two-argument constructor chains here, so both apply to it as well.
        /// </summary>
        public ProjectConfiguration()
        {
            Applications = new Dictionary<string, DynamicAppConfiguration>();

            GeneratedTimestamp = DateTime.UtcNow;
        }

        public ProjectConfiguration(string sourceDomainKey, long sourcePartitionId) : this()
        {
            SourceDomainKey = sourceDomainKey;
            SourcePartitionId = sourcePartitionId;
        }

        public StaticAppConfiguration Archive { get; set; }

        public StaticAppConfiguration Calendar { get; set; }

        public StaticAppConfiguration Currency { get; set; }

        public StaticAppConfiguration Stamp { get; set; }

        public Dictionary<string, DynamicAppConfiguration> Applications { get; set; }

        public StaticAppConfiguration InvitationTemplate { get; set; }

        public DomainSettings.DomainSettingsConfiguration DomainSettings { get; set; }

        public Groups.GroupsConfiguration Groups { get; set; }

        public DataStore.DataStoreConfiguration DataStore { get; set; }

        public List<string> InstalledApps { get; set; }

        public string SourceDomainKey { get; set; }

        public long? SourcePartitionId { get; set; }

        public DateTime GeneratedTimestamp { get; set; }
    }

    public class StaticAppConfiguration
    {
        public StaticAppConfiguration()
        {
            Values = new Dictionary<string, JToken>();
        }

        /// <summary>
        /// Copies the supplied dictionary, so later changes to the caller's dictionary do not reach
        /// Values; a null argument gives an empty one.
        /// </summary>
        public StaticAppConfiguration(string internalAppName,
            IDictionary<string, JToken> values = null)
        {
            if (values != null)
            {
                Values = new Dictionary<string, JToken>(values);
            }
            else
            {
                Values = new Dictionary<string, JToken>();
            }
        }

        public StaticAppConfiguration(DynamicAppConfiguration dynamicAppConfig,
            IDictionary<string, JToken> values = null) : this(dynamicAppConfig.InternalAppName, values)
        {
        }

        /// <summary>
        /// With no other serialized members, every JSON property of this object is read into and
        /// written from this dictionary.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Values { get; set; }

        /// <summary>
        /// Returns null for a missing key instead of throwing.
        /// </summary>
        public JToken GetValueSafe(string key)
        {
            if (Values.ContainsKey(key))
            {
                return Values[key];
            }
            return null;
        }

        public string GetStringSafe(string key)
        {
            return GetValueSafe(key)?.ToString();
        }

        /// <summary>
        /// Parses the token's text, so a JSON true and the string "True" both give true; a missing
        /// key or text such as "yes" gives null.
        /// </summary>
        public bool? GetBoolSafe(string key)
        {
            var value = GetValueSafe(key);

            if (value != null && bool.TryParse(value.ToString(), out var valueBool))
            {
                return valueBool;
            }

            return null;
        }

    }

    public class WorkBreakdownConfiguration
    {
        public AreaConfiguration Segments { get; set; }
    }
}
