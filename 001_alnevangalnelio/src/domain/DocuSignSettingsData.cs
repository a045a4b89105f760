/*
 * A plain holder for DocuSign account settings: an OAuth switch, a default account id, and a proxy
 * account switch with its account and admin user ids. No validation links the switches to their
 * ids.
 */
using JetBrains.Annotations;

namespace alnevan.galnelio.domain
{
    [PublicAPI]
    public class DocuSignSettingsData
    {
        /// <summary>
        /// Each switch and id is stored separately; setting OauthEnabled or ProxyAccountEnabled
        /// does not require or clear the matching id.
        /// </summary>
        private bool _oauthEnabled;
        private string _defaultAccountId;
        private bool _proxyAccountEnabled;
        private string _proxyAccountId;
        private string _proxyAdminUserId;


        public bool OauthEnabled {
            get { return _oauthEnabled; }
            set { _oauthEnabled = value; }
        }
        public string DefaultAccountId {
            get { return _defaultAccountId; }
            set { _defaultAccountId = value; }
        }
        public bool ProxyAccountEnabled {
            get { return _proxyAccountEnabled; }
            set { _proxyAccountEnabled = value; }
        }
        public string ProxyAccountId {
            get { return _proxyAccountId; }
            set { _proxyAccountId = value; }
        }
        public string ProxyAdminUserId {
            get { return _proxyAdminUserId; }
            set { _proxyAdminUserId = value; }
        }
    }
}
