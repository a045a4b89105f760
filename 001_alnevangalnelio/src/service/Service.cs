/*
 * Process-wide defaults for service settings: error handler (null until set), timeout (3600 unless
 * changed) and threading (the enum's zero value until set). ServiceSettings constructors read
 * these when they run, so changing a default affects only settings built afterwards.
 */
namespace alnevan.galnelio.service
{
    public static class Service
    {
        private static ServiceErrorHandler _defaultErrorHandler;
        private static int _defaultTimeout;
        private static ThreadingType _defaultThreading;

        public static ServiceErrorHandler DefaultErrorHandler { get { return _defaultErrorHandler; } }
        public static int DefaultTimeout { get { return _defaultTimeout; } }
        public static ThreadingType DefaultThreading { get { return _defaultThreading; } }

        static Service()
        {
            _defaultTimeout = 3600;
        }

        public static void SetDefaultErrorHandler(ServiceErrorHandler defaultErrorHandler)
        {
            _defaultErrorHandler = defaultErrorHandler;
        }

        public static void SetDefaultTimeout(int defaultTimeout)
        {
            _defaultTimeout = defaultTimeout;
        }

        public static void SetDefaultThreading(ThreadingType defaultThreading)
        {
            _defaultThreading = defaultThreading;
        }
    }
}
