/*
 * Holds one optional log callback, and logging counts as enabled exactly while it is set. Setting
 * or clearing it resets the cached clients in AsyncHttpClient and AsyncServiceCall, so clients
 * built afterwards add or drop their LoggingHandler.
 */
using alnevan.galnelio.service;

namespace alnevan.galnelio.net
{
    public static class RequestLogging
    {
        public delegate void OnLogRequest(string request, string content, long duration);

        private static OnLogRequest _onLogRequest;

        public static bool Enabled => _onLogRequest != null;

        public static void SetLogHandler(OnLogRequest onLogRequest)
        {
            // Assigned before the resets, so clients rebuilt afterwards already see the new
            // Enabled value.
            _onLogRequest = onLogRequest;

            // Enable logging on async http client and service.
            AsyncHttpClient.EnableLogging();
            AsyncServiceCall.EnableLogging();
        }

        public static void ClearLogHandler()
        {
            _onLogRequest = null;

            // Disable logging on async http client and service
            AsyncHttpClient.DisableLogging();
            AsyncServiceCall.DisableLogging();
        }

        public static void Log(string request, string content, long duration)
        {
            // With no callback set, logging is a no-op.
            if(_onLogRequest == null) return;

            _onLogRequest(request, content, duration);
        }
    }
}
