namespace alnevan.galnelio.kpi.domain.admin.authorization {
    /// <summary>
    /// 
    /// Credentials Info class definition. 
    /// 
    /// </summary>
    public class CredentialsInfo {
        // Used in outbound and inbound
        /// <summary>
        /// 
        /// </summary>
        public long id {
            // id, type, name, label and the account fields are used for both inbound and outbound
            // credentials.
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string type {
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string name {
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string label {
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string accountId {
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string accountPassword {
            // This is the secret value itself. hasExistingAccountPassword lets a listing report
            // that a password exists without returning it.
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string authorizationType{
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public bool hasExistingAccountPassword {
            get; set;
        }

        // Used for outbound
        /// <summary>
        /// 
        /// </summary>
        public string tokenGrantUrl {
            // tokenGrantUrl and the fields below are only used for outbound credentials.
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public long partitionId {
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public long? domainUserId {
            // Nullable because a credential need not be tied to a domain user.
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string companyId {
            get; set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string audience {
            get; set;
        }

    } // End of Credentials Info class definition.
} // End of authorization namespace.
