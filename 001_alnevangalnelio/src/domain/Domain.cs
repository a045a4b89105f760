/*
 * A bindable description of one domain: its type, key, code, label, URIs, creation time, cluster,
 * logging switch, dev group and external authentication type. Most properties store and return
 * their field unchanged. ServiceUri differs: its getter passes the stored value through
 * ServiceHelper.ResolveServiceEndpoint on every read.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using alnevan.galnelio.authentication;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain
{
    [PublicAPI, Bindable(true), IsDocumentationVisible(false)]
    public class Domain
    {
        private DomainType _type;
        private string _key;
        private string _code;
        private string _label;
        private string _resourceUri;
        private string _uri;
        private string _serviceUri;
        private System.DateTime _createdDateTime;
        private long _cluster;
        private bool _enableHostServiceLog;
        private string _devGroup;
        private ExternalAuthenticationType _externalAuthenticationType;

        public DomainType Type {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Key and Label are the members marked Bindable. Label also carries DisplayLabel, so it is
        /// the text tagged for display.
        /// </summary>
        [Bindable(true)]
        public string Key {
            get { return _key; }
            set { _key = value; }
        }
        public string Code {
            get { return _code; }
            set { _code = value; }
        }
        [DisplayLabel, Bindable(true)]
        public string Label {
            get { return _label; }
            set { _label = value; }
        }
        public string ResourceUri {
            get { return _resourceUri; }
            set { _resourceUri = value; }
        }
        public string Uri {
            get { return _uri; }
            set { _uri = value; }
        }
        /// <summary>
        /// The read value is whatever ServiceHelper.ResolveServiceEndpoint returns for the stored
        /// string, so it need not equal what was set. The raw value is kept only in _serviceUri.
        /// </summary>
        public string ServiceUri {
            get { return ServiceHelper.ResolveServiceEndpoint(_serviceUri); }
            set { _serviceUri = value; }
        }
        public System.DateTime CreatedDateTime {
            get { return _createdDateTime; }
            set { _createdDateTime = value; }
        }
        public long Cluster {
            get { return _cluster; }
            set { _cluster = value; }
        }
        public bool EnableHostServiceLog {
            get { return _enableHostServiceLog; }
            set { _enableHostServiceLog = value; }
        }
        public string DevGroup {
            get { return _devGroup; }
            set { _devGroup = value; }
        }
        /// <summary>
        /// Unlike AuthenticationSettingsData, this is non-nullable, so an unset domain holds the
        /// enum's zero value rather than "none".
        /// </summary>
        public ExternalAuthenticationType ExternalAuthenticationType {
            get { return _externalAuthenticationType; }
            set { _externalAuthenticationType = value; }
        }

        public bool AnalyticsEnabled { get; set; }
    }
}
