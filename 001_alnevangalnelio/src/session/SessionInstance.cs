namespace alnevan.galnelio.session
{
	using environment;
	using domain;
	using timezone;


	/// <summary>
	/// Stores the Session and current Domain
	/// </summary>
	public class SessionInstance
	{
		#region Members

		/// <summary>
		/// Most members below read through Session without a null check, so an instance must hold a
		/// Session before any of them is used. Only the Domain getter tolerates a null Session.
		/// </summary>
		private Session _session;
		private Domain _domain;

		private string _domainShareId;
		private DomainProfile _domainProfile;

		#endregion Members

		#region Properties

		/// <summary>
		/// Gets or sets the session.
		/// </summary>
		/// <value>The session.</value>
		public Session Session
		{
			get => _session;
            set => _session = value;
        }

		/// <summary>
		/// Gets or sets the domain.
		/// </summary>
		/// <value>The domain.</value>
		public Domain Domain
		{
			// While the session type is UnassociatedUser, the stored value is hidden but not
			// cleared, and the getter returns ContactDomain. Every Current member that tests
			// Domain follows it. If ContactDomain is null, those members fall back to the
			// session's default domain values.
			get
			{
				//when using an UnassociatedUser session, there is no current domain. 
				//All operations should use the ContactDomain instead. Primarily used 
				//for status checks and ending the session.
				if (Session?.Type == SessionType.UnassociatedUser)
				{
					return Session.ContactDomain;
				}
				else
				{
					// Outside UnassociatedUser, a null here sends CurrentServiceUri to
					// PersonalDomain and then ContactDomain. It sends CurrentCluster to 0 when
					// neither exists.
					return _domain;
				}
			}
			set => _domain = value;
        }

		/// <summary>
		/// Gets or sets the domain share id.
		/// </summary>
		/// <value>The domain share id.</value>
		public string DomainShareId
        {
            get => _domainShareId;
            set => _domainShareId = value;
        }

        public DomainProfile DomainProfile
        {
            get => _domainProfile;
            set => _domainProfile = value;
        }

        /// <summary>
        /// Gets the environment.
        /// </summary>
        /// <value>The environment.</value>
        public string Environment => Session.Environment;

		/// <summary>
		/// Gets the current session token.
		/// </summary>
		/// <value>The session token.</value>
		public string CurrentSessionToken => Session.SessionToken;

		/// <summary>
		/// Gets the current culture code.
		/// </summary>
		/// <value>The culture code.</value>
		public string CurrentCultureCode => Session.CultureCode;

		/// <summary>
		/// Gets the current domain resource uri.
		/// </summary>
		/// <value>The domain resource uri.</value>
		public string CurrentDomainResourceUri => Domain != null ? Domain.ResourceUri : Session.DefaultDomainResourceUri;

		/// <summary>
		/// Gets the current domain URI.
		/// </summary>
		/// <value>The domain URI.</value>
		public string CurrentDomainUri => Domain != null ? Domain.Uri : Session.DefaultDomainUri;

		/// <summary>
		/// Gets or sets the service uri override.
		/// </summary>
		/// <value>The service uri override.</value>
		public string ServiceUriOverride { get; set; }

		/// <summary>
		/// Gets the current service URI.
		/// </summary>
		/// <value>The service URI.</value>
		public string CurrentServiceUri => string.IsNullOrEmpty(ServiceUriOverride)    //No Override?
                                           ? Domain != null                             // Use Current Domain
                                             ? Domain.ServiceUri
                                             : Session.PersonalDomain?.ServiceUri ??    //No Domain select? Use PersonalDomain
                                               Session.ContactDomain?.ServiceUri        //.. else use ContactDomain
                                           : ServiceUriOverride;                        // Use Override

		/// <summary>
		/// Gets the current cluster.
		/// </summary>
		/// <value>The cluster.</value>
		public long CurrentCluster => Domain != null ?  Domain.Cluster : Session.PersonalDomain?.Cluster ?? Session.ContactDomain?.Cluster ?? 0;

		/// <summary>
		/// Gets the personal domain key.
		/// </summary>
		/// <value>The personal domain key.</value>
		public string PersonalDomainKey => Session.PersonalDomainKey;

		public string ContactDomainKey => Session.ContactDomainKey;

		/// <summary>
		/// Gets the current domain key.
		/// </summary>
		/// <value>The domain key.</value>
		public string CurrentDomainKey => Domain != null ? Domain.Key : Session.DefaultDomainKey;

		/// <summary>
		/// Gets the current gateway URI.
		/// </summary>
		/// <value>The gateway URI.</value>
		public string CurrentGatewayUri => Session.GatewayUri;

		/// <summary>
		/// Gets the current domain notification URI.
		/// </summary>
		/// <value>The domain notification URI.</value>
		public string CurrentDomainNotificationUri => Session.DomainNotificationUri;

		/// <summary>
		/// Gets the time zone.
		/// </summary>
		/// <value>The time zone.</value>
		public TimeZone TimeZone => Session.TimeZone;


        #endregion Properties

		/// <summary>
		/// Gets the domain service URI.
		/// </summary>
		/// <param name="domain">The domain.</param>
		/// <returns></returns>
		public string GetDomainServiceUri(Domain domain)
        {
            // Only a null override falls back to the domain, so an empty string is returned as the
            // address. CurrentServiceUri instead treats an empty override as none. A null domain
            // is dereferenced only when the override is null.
            return ServiceUriOverride ?? domain.ServiceUri;
        }

        #region Methods

        /// <summary>
        /// Creates the specified session.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="domainShareId">The domain share id.</param>
        /// <returns></returns>
        public static SessionInstance Create(Session session, Domain domain, DomainProfile domainProfile, string domainShareId, string serviceOverrideUri)
        {
            // DomainShareId and ServiceUriOverride are set after the constructor, which leaves
            // both null.
            return new SessionInstance(session, domain, domainProfile)
            {
                DomainShareId = domainShareId,
                ServiceUriOverride = serviceOverrideUri,
            };
        }

        /// <summary>
        /// Creates a copy of the specified session instance.
        /// </summary>
        /// <param name="sessionInstance">The session instance.</param>
        /// <param name="domainShareId">The domain share id.</param>
        /// <param name="serviceOverrideUri">The service uri override.</param>
        /// <returns></returns>
        public static SessionInstance Create(SessionInstance sessionInstance, string domainShareId, string serviceOverrideUri)
        {
            // The copy refers to the same Session object as the source. The share id and override
            // passed in replace the source's values, even when they are null.
            return new SessionInstance(sessionInstance)
            {
                DomainShareId = domainShareId,
                ServiceUriOverride = serviceOverrideUri
            };
        }
        #endregion Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionInstance"/> class.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="domainProfile">The domain profile.</param>
        public SessionInstance(Session session, Domain domain, DomainProfile domainProfile)
        {
            DomainProfile = domainProfile;
            Session = session;
            Domain = domain;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SessionInstance"/> class.
        /// </summary>
        /// <param name="sessionInstance">The session instance.</param>
        public SessionInstance(SessionInstance sessionInstance)
        {
            // Domain is read through its getter, so copying an UnassociatedUser instance stores
            // the source's ContactDomain as the copy's own domain. ServiceUriOverride is not
            // carried over here; the copying Create sets it from its argument.
            DomainProfile = sessionInstance.DomainProfile;
            Session = sessionInstance.Session;
            Domain = sessionInstance.Domain;
            DomainShareId = sessionInstance.DomainShareId;
        }

        private SessionInstance(Session session, Domain domain, DomainProfile domainProfile, string domainShareId, string serviceUriOverride) : this(session, domain, domainProfile)
		{
			DomainShareId = domainShareId;
			ServiceUriOverride = serviceUriOverride;
        }

        #endregion Constructor
    }
}
