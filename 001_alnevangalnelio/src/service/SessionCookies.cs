/*
 * Keeps one CookieContainer per session token, so every HttpClientHandler for the same session
 * shares cookies; a null token shares the entry for the empty string.
 */
using System.Net.Http;
using System.Collections.Concurrent;
using System.Net;

namespace alnevan.galnelio.service
{
    public static class SessionCookies
    {
        private static ConcurrentDictionary<string, CookieContainer> _cookieContainers = new ConcurrentDictionary<string, CookieContainer>();
        public static bool UseCookieContainers { get; set; } = true;

        public static void ResetCookies()
        {
            // Handlers already given a container keep that container; only later calls get new
            // ones.
            _cookieContainers.Clear();
        }

        public static void SetCookieContainer(string sessionToken, HttpClientHandler httpClientHandler)
        {
            // When UseCookieContainers is false, the handler's CookieContainer is left as it was.
            if (UseCookieContainers)
            {
                sessionToken = sessionToken ?? "";
                if (!_cookieContainers.TryGetValue(sessionToken, out CookieContainer cookieContainer))
                {
                    cookieContainer = new CookieContainer();
                    _cookieContainers[sessionToken] = cookieContainer;
                }
                httpClientHandler.CookieContainer = cookieContainer;

            }

        }
    }
}
