/*
 * Extends the path request with the app, domain and sub partition ids and the sub partition path
 * that NavigationPathResultLoader reads from a NavigationPathResult element.
 */
namespace alnevan.galnelio.navigation
{
    public class NavigationPathResult : NavigationPathRequest
    {
        private long _appPartitionId;
        private long _domainPartitionId;
        private long _subPartitionId;
        private string _subPartitionPath;

        public long AppPartitionId
        {
            get
            {
                return _appPartitionId;
            }
            set
            {
                _appPartitionId = value;
            }
        }

        public long DomainPartitionId
        {
            get
            {
                return _domainPartitionId;
            }
            set
            {
                _domainPartitionId = value;
            }
        }

        public long SubPartitionId
        {
            get
            {
                return _subPartitionId;
            }
            set
            {
                _subPartitionId = value;
            }
        }

        public string SubPartitionPath
        {
            get
            {
                return _subPartitionPath;
            }
            set
            {
                _subPartitionPath = value;
            }
        }

        /// <summary>
        /// The base default constructor runs implicitly, so Key starts as a new EntityKey here too.
        /// </summary>
        public NavigationPathResult()
        {
        }

        /// <summary>
        /// Copies EntityDef and Key from a request; the partition ids stay 0 and SubPartitionPath
        /// stays null until set.
        /// </summary>
        public NavigationPathResult(NavigationPathRequest npr) : base(npr)
        {
        }

        /// <summary>
        /// Goes through the request copy constructor for EntityDef and Key, then copies the four
        /// partition fields.
        /// </summary>
        public NavigationPathResult(NavigationPathResult npr) : base(npr)
        {
            AppPartitionId = npr.AppPartitionId;
            DomainPartitionId = npr.DomainPartitionId;
            SubPartitionId = npr.SubPartitionId;
            SubPartitionPath = npr.SubPartitionPath;
        }
    }
}
