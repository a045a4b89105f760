/*
 * Holds the state of one signed-in session: token, gateway endpoints, domains, culture, time zone,
 * expiry limits, feature flags and environment settings. Setting the token raises
 * SessionTokenChanged. Hosted domain endpoints are registered in batches into a concurrent map and
 * read back by domain key and endpoint name. Environment settings are found by case-insensitive
 * key and read as raw values, comma-separated sets, nullable booleans or per-domain switches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using alnevan.galnelio.domain;
using alnevan.galnelio.environment;
using alnevan.galnelio.partition;
using alnevan.galnelio.service;
using alnevan.galnelio.timezone;
using TimeZone = alnevan.galnelio.timezone.TimeZone;

namespace alnevan.galnelio.session
{
    public class Session
    {
        /// <summary>
        /// Public delegate field, raised by the SessionToken setter with null event arguments.
        /// </summary>
        public EventHandler SessionTokenChanged;
        
        /// <summary>
        /// Raw gateway values; the properties pass them through
        /// ServiceHelper.ResolveServiceEndpoint on every read, not on write.
        /// </summary>
        private string _gatewayUri;
        private string _gatewayServiceUri;
        private string _sessionToken;

        public string DefaultDomainKey { get; set; }

        public string DefaultDomainResourceUri { get; set; }

        public string DefaultDomainUri { get; set; }

        public string GatewayUri
        {
            get { return ServiceHelper.ResolveServiceEndpoint(_gatewayUri); }
            set { _gatewayUri = value; }
        }

        public string GatewayServiceUri
        {
            get { return ServiceHelper.ResolveServiceEndpoint(_gatewayServiceUri); }
            set { _gatewayServiceUri = value; }
        }

        public string DomainNotificationUri { get; set; }

        public bool PasswordIsExpired { get; set; }

        /// <summary>
        /// These four read through PersonalDomain or ContactDomain and yield null while that domain
        /// is unset.
        /// </summary>
        public string PersonalDomainKey
        {
            get { return PersonalDomain?.Key; }
        }

        public string ContactDomainKey
        {
            get { return ContactDomain?.Key; }
        }

        public string PersonalDomainResourceUri
        {
            get { return PersonalDomain?.ResourceUri; }
        }

        public string PersonalDomainUri
        {
            get { return PersonalDomain?.Uri; }
        }

        public string SessionToken
        {
            get { return _sessionToken; }
            // Raises the event on every assignment, including one that repeats the current value.
            set
            {
                _sessionToken = value;
                SessionTokenChanged?.Invoke(this, null);
            }
        }

        public string CultureCode { get; set; }

        public string FormattingCultureCode { get; set; }

        public List<EnvironmentSetting> EnvironmentSettings { get; set; }

        public TimeZone TimeZone { get; set; }

        public string PlatformBuild { get; set; }

        public List<Domain> CompanyDomains { get; set; }

        public int ServiceVersion { get; set; }

        public Domain PersonalDomain { get; set; }

        public Domain ContactDomain { get; set; }

        public Domain CommunityDomain { get; set; }

        public List<DomainProfile> DomainProfiles { get; set; }

        public string Environment { get; set; }

        public bool AppRepositoryEnabled { get; set; }

        public string Username { get; set; }

        public int InactivityLockMinutes { get; set; }

        public int InactivityExpireMinutes { get; set; }

        public int AbsoluteExpireMinutes { get; set; }

        public int AbsoluteLockMinutes { get; set; }

        public string MinimumRequiredVersion { get; set; }

        public DomainFontData DomainFontData { get; set; }

        public bool InvitationsEnabled { get; set; }

        public bool ChatEnabled { get; set; }

        public bool FileSyncEnabled { get; set; }

        public bool OfflineEnabled { get; set; }

        public bool Render3dEnabled { get; set; }

        public bool IsIsolatedDomain { get; set; }

        public bool SupportEnabled { get; set; }

        public PartitionKey StartupPartition { get; set; }

        public string UserAuthenticationPublicKey { get; set; }

        public bool HasPlatformLicense { get; set; }

        public bool PinPasswordEnabled { get; set; }

        public string PlatformBuildInfo { get; set; }

        public string AuthenticationDomainKey { get; set; }

        public SessionType Type { get; set; }

        /// <summary>
        /// Starts the lists empty and the time zone new, so the lookups below can enumerate
        /// EnvironmentSettings without a null check.
        /// </summary>
        public Session()
        {
            TimeZone = new TimeZone();
            CompanyDomains = new List<Domain>();
            DomainProfiles = new List<DomainProfile>();
            EnvironmentSettings = new List<EnvironmentSetting>();
        }
        
        /// <summary>
        /// Values are lower-cased before comparison, because the set uses the default
        /// case-sensitive comparer; "Yes" matches, while "no" or "2" count as false.
        /// </summary>
        private static readonly HashSet<string> _boolTrueValues = new HashSet<string>(){
            "true",
            "yes",
            "1",
            "on"
        };

        /// <summary>
        /// Maps a domain key to a name-to-URI map; each registration replaces a domain's whole
        /// inner map rather than merging into it.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, string>> _hostedDomainEndpoints = new ConcurrentDictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Returns null for a null or empty argument, an unregistered domain or an unknown endpoint
        /// name, so callers cannot tell these cases apart.
        /// </summary>
        public string GetHostedDomainEndpointUri(string domainKey, string namedEndpoint)
        {
            if (string.IsNullOrEmpty(domainKey) || string.IsNullOrEmpty(namedEndpoint))
            {
                return null;
            }

            if (_hostedDomainEndpoints.TryGetValue(domainKey, out Dictionary<string, string> endpoints)
                && endpoints.TryGetValue(namedEndpoint, out string uri))
            {
                return uri;
            }

            return null;
        }

        public void RegisterHostedDomains(HostedDomains hostedDomains)
        {
            if (hostedDomains == null)
            {
                return;
            }

            // Domains with an empty key and endpoints with an empty name are skipped; a repeated
            // endpoint name keeps the last URI. Domains absent from this batch keep their earlier
            // endpoints, but a domain present in it loses any endpoint not in the new list.
            foreach (var domain in hostedDomains.Domains().Where(o => !string.IsNullOrEmpty(o.DomainKey())))
            {
                var endpoints = new Dictionary<string, string>();
                foreach (var endpoint in domain.Endpoints().Where(o => !string.IsNullOrEmpty(o.Name())))
                {
                    endpoints[endpoint.Name()] = endpoint.Uri();
                }

                _hostedDomainEndpoints.AddOrUpdate(domain.DomainKey(), k => endpoints, (k, e) => endpoints);
            }
        }

        /// <summary>
        /// Splits on commas and drops empty entries without trimming, so "a, b,,a" gives {"a", "
        /// b"}; a missing or empty setting gives an empty set.
        /// </summary>
        public HashSet<string> GetEnvironmentSettingValues(string key)
        {
            var value = GetEnvironmentSetting(key)?.Value;
            if (string.IsNullOrEmpty(value))
            {
                return new HashSet<string>();
            }
            return new HashSet<string>(value.Split(new []{','}, StringSplitOptions.RemoveEmptyEntries).ToList());
        }
        
        public bool? GetBoolEnvironmentSettingValue(EnvironmentSettingKey key)
        {
            // Looks the setting up by the enum member's name.
            return GetBoolEnvironmentSettingValue(key.ToString());
        }

        /// <summary>
        /// Returns null when the setting is missing or empty, true for a value in _boolTrueValues,
        /// and false for any other value.
        /// </summary>
        public bool? GetBoolEnvironmentSettingValue(string key)
        {
            var value = GetEnvironmentSetting(key)?.Value?.ToLower();
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            return _boolTrueValues.Contains(value) ? true : false;
        }

        public EnvironmentSetting GetEnvironmentSetting(string key)
        {
            // Compares lower-cased keys and returns the first match; a null key matches nothing
            // and gives null.
            return EnvironmentSettings.Where(x => x.Key.ToLower() == key?.ToLower()).FirstOrDefault();
        }

        /// <summary>
        /// True only when domainKey exactly equals one comma-separated item, with case and spaces
        /// significant: for "a,b" and "b" it is true, for "a, b" and "b" it is false.
        /// </summary>
        public bool GetEnvironmentSettingEnabledByDomainKey(EnvironmentSettingKey key, string domainKey)
        {
            var val = GetEnvironmentSetting(key.ToString())?.Value;

            if (val == null)
            {
                return false;
            }

            if (val.Split(new []{','}).Contains(domainKey))
            {
                return true;
            }

            return false;
        }
    }
}
