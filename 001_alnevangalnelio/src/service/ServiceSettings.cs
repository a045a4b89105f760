/*
 * Per-call service configuration: session, threading, error handler, timeout and whether legacy
 * services are used. Constructors chain toward the two that assign fields, and arguments left out
 * are taken from the Service defaults at construction time.
 */
using alnevan.galnelio.session;

namespace alnevan.galnelio.service
{
    public class ServiceSettings
    {
        public SessionInstance Session { get; protected set; }
        public ThreadingType Threading { get; protected set; }
        public ServiceErrorHandler ErrorHandler { get; protected set; }
        public int Timeout { get; protected set; }
        public bool UseLegacyServices { get; protected set; }

        public ServiceSettings(SessionInstance session) : this(session, Service.DefaultThreading)
        {
        }

        /// <summary>
        /// UseLegacyServices is first derived from the session by the chained constructor and then
        /// overwritten from serviceVersion here.
        /// </summary>
        public ServiceSettings(SessionInstance session, int serviceVersion) 
            : this(session, Service.DefaultThreading)
        {
            UseLegacyServices = serviceVersion <= 1;
        }

        public ServiceSettings(SessionInstance session, ThreadingType threading) 
            : this(session, threading, null)
        {
          
        }

        public ServiceSettings(SessionInstance session, ThreadingType threading, ServiceErrorHandler errorHandler) 
            : this(session, threading, errorHandler, Service.DefaultTimeout)
        {
          
        }

        public ServiceSettings(SessionInstance session, ThreadingType threading, ServiceErrorHandler errorHandler, int timeout)
        {
            Session = session;
            Threading = threading;
            ErrorHandler = errorHandler;
            Timeout = timeout;
            // Legacy when there is no session or the session's ServiceVersion is 1 or less; e.g.,
            // version 2 selects the newer services.
            UseLegacyServices = session == null || !(session.Session.ServiceVersion > 1);
        }

        /// <summary>
        /// Settings with no session; what is not given comes from the Service defaults, and no
        /// service version means the legacy services.
        /// </summary>
        public ServiceSettings(int serviceVersion = 0, ThreadingType? threading = null, ServiceErrorHandler errorHandler = null, int? timeout = null)
            : this(serviceVersion, threading ?? Service.DefaultThreading, errorHandler, timeout ?? Service.DefaultTimeout)
        {
        }

        public ServiceSettings(int serviceVersion, ThreadingType threading, ServiceErrorHandler errorHandler, int timeout)
        {
            Session = null;
            Threading = threading;
            ErrorHandler = errorHandler;
            Timeout = timeout;
            // For example, serviceVersion 0 or 1 gives legacy services, and 2 or more does not.
            UseLegacyServices = serviceVersion <= 1;
        }

        public ServiceSettings(ServiceSettings serviceSettings, ThreadingType threading)
            : this(serviceSettings, threading, null)
        {

        }

        public ServiceSettings(ServiceSettings serviceSettings, ThreadingType threading, ServiceErrorHandler errorHandler)
            : this(serviceSettings, threading, errorHandler, Service.DefaultTimeout)
        {

        }

        /// <summary>
        /// Only the session is taken from the source settings; threading, error handler and timeout
        /// come from the arguments, so the shorter overloads reset the handler to null and the
        /// timeout to Service.DefaultTimeout.
        /// </summary>
        public ServiceSettings(ServiceSettings serviceSettings, ThreadingType threading, ServiceErrorHandler errorHandler, int timeout)
        : this(serviceSettings.Session, threading, errorHandler, timeout)
        {

        }

        public string CurrentSessionToken() {
            // Returns an empty string rather than null when there is no session or no token.
            return Session?.Session?.SessionToken ?? "";
        }

        public void SetSessionServiceUri(string serviceUri)
        {
            // Without a session the override is silently dropped.
            if(Session != null){
                Session.ServiceUriOverride = serviceUri;
            }
        }
    }
}
