/*
 * Exposes one process-wide IParsedExpressionContextAdapter through Instance(), which starts out as
 * an instance of this class. SetDefault swaps in another adapter, and every Instance() call made
 * after that returns the replacement.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using System;

namespace alnevan.galnelio.hub.expression
{
    public class DefaultParsedExpressionContextAdapter:IParsedExpressionContextAdapter
    {
        /// <summary>
        /// Shared by all callers for the life of the process and set by the static initializer
        /// before first use, so Instance() has an adapter to return unless SetDefault stores null.
        /// </summary>
        private static IParsedExpressionContextAdapter _instance = new DefaultParsedExpressionContextAdapter();
        public static IParsedExpressionContextAdapter Instance()
        {
            return _instance;
        }

        /// <summary>
        /// Replaces the shared adapter for all later Instance() calls. The value is stored exactly
        /// as given, and callers that already hold the previous instance keep using it.
        /// </summary>
        public static void SetDefault(IParsedExpressionContextAdapter defaultAdapter)
        {
            _instance = defaultAdapter;
        }

        #region Public Properties

        public string DomainKey
        {
            get { throw new NotImplementedException(); }
        }

        public long DomainId
        {
            get { throw new NotImplementedException(); }
        }

        public string Username
        {
            get { throw new NotImplementedException(); }
        }
        
        public long DomainPartitionId
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        
        public bool IsPartitionHosted => throw new NotImplementedException();

        #endregion Public Properties

        #region Public Methods

        #region IExpressionPathContextAdapter Members

        public EntityData GetAccountCompanyEntityData()
        {
            throw new NotImplementedException();
        }

        public long GetContactEntityId()
        {
            throw new NotImplementedException();
        }

        public DateTime GetCurrentDateTimeForAccount()
        {
            throw new NotImplementedException();
        }

        public EntityData GetDomainCompanyEntityData()
        {
            throw new NotImplementedException();
        }

        public string GetDomainServiceUri()
        {
            throw new NotImplementedException();
        }

        public string GetEnvironmentName()
        {
            throw new NotImplementedException();
        }

        public long GetViewDomainPartitionId()
        {
            throw new NotImplementedException();
        }

        public long GetViewPartitionId()
        {
            throw new NotImplementedException();
        }

        #endregion 

        #region IParsedExpressionContextAdapter Members

        public EntityData[] Query(Query query)
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion Public Methods
        
        public byte[] GetFileContentByGuid(Guid fileGuid)
        {
            throw new NotImplementedException();
        }
    }
}
