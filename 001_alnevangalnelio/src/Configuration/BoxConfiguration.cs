/*
 * Plain data holder for Box settings: an account domain key and id, a folder id, enabled and
 * installed flags, and an EntityKey. The copy constructor copies the folder, flags and account id,
 * and clones the key only when asked.
 */
using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class BoxConfiguration
    {
        private string _boxSyncAccountDomainKey;
        private string _boxFolderId;
        private Int64 _boxSyncAccountId;
        private bool _isEnabled;
        private bool _isBoxInstalled;
        private EntityKey _key;

        #region " Constructors "
        /// <summary>
        /// A new configuration starts with an empty EntityKey, so Key is not null after
        /// construction. The other fields keep their defaults: null strings, zero id and false
        /// flags.
        /// </summary>
        public BoxConfiguration()
        {
            this.Key = new EntityKey();
        }

        public BoxConfiguration(BoxConfiguration boxConfiguration, bool copyKeys)
        {
            // If copyKeys is set and the source has a key, the key is cloned with new
            // EntityKey(...). Otherwise a fresh EntityKey is made. Either way the copy gets its
            // own key object and never a null one.
            this.Key = copyKeys && boxConfiguration.Key != null ? new EntityKey(boxConfiguration.Key) : new EntityKey();
            this.BoxFolderId = boxConfiguration.BoxFolderId;
            this.BoxSyncEnabled = boxConfiguration.BoxSyncEnabled;
            this.IsBoxInstalled = boxConfiguration.IsBoxInstalled;
            this.BoxSyncAccountId = boxConfiguration.BoxSyncAccountId;
        }

        #endregion

        #region " Accessors "

        public string BoxSyncAccountDomainKey
        {
            get { return _boxSyncAccountDomainKey; }
            set { _boxSyncAccountDomainKey = value; }
        }

        public string BoxFolderId
        {
            get { return _boxFolderId; }
            set { _boxFolderId = value; }
        }

        public Int64 BoxSyncAccountId
        {
            get { return _boxSyncAccountId; }
            set { _boxSyncAccountId = value; }
        }

        public bool BoxSyncEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public bool IsBoxInstalled
        {
            get { return _isBoxInstalled; }
            set { _isBoxInstalled = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        #endregion
    }
}
