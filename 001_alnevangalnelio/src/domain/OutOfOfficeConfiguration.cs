/*
 * Holds out-of-office settings tied to a domain profile: an optional date range, a contact id and
 * label to delegate to, and reassignment notice options. The profile key and the profile itself
 * are stored as strings, the key's text form and the profile's XML, so they pass through JSON. The
 * JsonIgnore-marked object properties parse those strings on first read and cache the result.
 * Assigning an object property updates its string at the same time. Equals compares the settings
 * together with the profile's identity.
 */
using Newtonsoft.Json;
using System;
using alnevan.galnelio.domain.loader;
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.domain
{
    [Loader(typeof(OutOfOfficeConfigurationLoader))]
    public class OutOfOfficeConfiguration
    {
        /************** Properties **************/

        private DomainProfileKey _domainProfileKey;
        public string DomainProfileKeyString { get; set; }
        [JsonIgnore]
        public DomainProfileKey DomainProfileKey
        {
            get
            {
                // The key is parsed once and cached. A later change to DomainProfileKeyString
                // alone doesn't reach the cached key, while this setter updates both and stores
                // null for a null key.
                if (_domainProfileKey == null && !string.IsNullOrEmpty(DomainProfileKeyString))
                {
                    _domainProfileKey = new DomainProfileKey(DomainProfileKeyString);
                }
                return _domainProfileKey;
            }
            set
            {
                _domainProfileKey = value;
                DomainProfileKeyString = value?.ToString();
            }
        }

        public string DomainProfileString { get; set; }
        private DomainProfile _domainProfile { get; set; }
        [JsonIgnore]
        public DomainProfile DomainProfile
        {
            get
            {
                if (_domainProfile == null && !string.IsNullOrEmpty(DomainProfileString))
                {
                    // XElement.Parse throws on text that isn't well-formed XML.
                    // DomainProfileString therefore has to hold output from
                    // DomainProfileLoader.CreateXml, as the setter produces.
                    _domainProfile = new DomainProfileLoader().CreateFromXml(XElement.Parse(DomainProfileString));
                }
                return _domainProfile;
            }
            set
            {
                _domainProfile = value;
                DomainProfileString = value == null ? null : new DomainProfileLoader().CreateXml(value).ToString();
            }
        }

        public bool AutomaticallyDelegateTasksEnabled { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public long? DelegateToContactEntityId { get; set; }
        public string DelegateToLabel { get; set; }
        public bool ReassignNotifyOriginator { get; set; }
        public string ReassignMessage { get; set; }

        /************** Constructors **************/

        public OutOfOfficeConfiguration() { }

        /// <summary>
        /// Copies only the string forms, not the cached objects. The copy parses its own key and
        /// profile the first time they are read.
        /// </summary>
        public OutOfOfficeConfiguration(OutOfOfficeConfiguration other)
        {
            DomainProfileKeyString = other.DomainProfileKeyString;
            DomainProfileString = other.DomainProfileString;
            AutomaticallyDelegateTasksEnabled = other.AutomaticallyDelegateTasksEnabled;
            FromDate = other.FromDate;
            ToDate = other.ToDate;
            DelegateToContactEntityId = other.DelegateToContactEntityId;
            DelegateToLabel = other.DelegateToLabel;
            ReassignNotifyOriginator = other.ReassignNotifyOriginator;
            ReassignMessage = other.ReassignMessage;
        }

        /************** Methods **************/

        public override bool Equals(object obj)
        {
            // DelegateToLabel takes no part in equality. If this side has a key, the keys are
            // compared directly. Otherwise the two profiles' keys are compared. When this side has
            // neither key nor profile, the null-conditional chain gives null and "== true" is
            // false, so two configurations with no profile data never compare equal.
            return obj is OutOfOfficeConfiguration other &&
                AutomaticallyDelegateTasksEnabled == other.AutomaticallyDelegateTasksEnabled &&
                FromDate == other.FromDate &&
                ToDate == other.ToDate &&
                ReassignNotifyOriginator == other.ReassignNotifyOriginator &&
                ReassignMessage == other.ReassignMessage &&
                DelegateToContactEntityId == other.DelegateToContactEntityId &&
                (
                    DomainProfileKey != null
                        ? DomainProfileKey.Equals(other.DomainProfileKey)
                        : DomainProfile?.Key?.Equals(other.DomainProfile?.Key) == true
                );
        }
    }
}
