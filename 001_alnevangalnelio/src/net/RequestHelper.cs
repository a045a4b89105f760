/*
 * Builds HttpClient and HttpWebRequest objects that carry a session token as an Authorization
 * header with the Session scheme, and reads that token back from a request. A static token stored
 * by SetSessionToken is the fallback when no token is passed, and CreateHttpWebRequest uses only
 * that static token. When RequestLogging is enabled and not ignored, clients get a LoggingHandler
 * in their handler chain.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;


namespace alnevan.galnelio.net
{
    public static class RequestHelper
    {
        /// <summary>
        /// GetSessionTokenForRequest compares this scheme with case-sensitive string equality.
        /// </summary>
        private const string SessionScheme = "Session";

        private static string _sessionToken;

        public static void SetSessionToken(string sessionToken)
        {
            _sessionToken = sessionToken;
        }

        public static void ClearSessionToken()
        {
            _sessionToken = null;
        }

        /// <summary>
        /// Example: token "abc" gives the header "Authorization: Session abc". A null token falls
        /// back to the static one, but an empty token is not replaced and adds no header.
        /// </summary>
        public static HttpClient CreateHttpClient(HttpMessageHandler messageHandler = null, string sessionToken = null, bool ignoreLoggingConfig = false)
        {
            // Assume session token has been set
            sessionToken = sessionToken ?? _sessionToken;

            HttpClient httpClient;

            if (!ignoreLoggingConfig && RequestLogging.Enabled)
            {
                // With logging on and no handler given, a new HttpClientHandler is created, with
                // automatic decompression switched off where supported, then wrapped.
                if (messageHandler == null)
                {
                    var httpClientHandler = new HttpClientHandler();
                    if (httpClientHandler.SupportsAutomaticDecompression)
                    {
                        httpClientHandler.AutomaticDecompression = DecompressionMethods.None;
                    }

                    messageHandler = httpClientHandler;
                }

                messageHandler = new LoggingHandler(messageHandler);
            }

            httpClient = messageHandler == null ? new HttpClient() : new HttpClient(messageHandler);

            if (!string.IsNullOrEmpty(sessionToken))
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(SessionScheme, sessionToken);
            }

            return httpClient;
        }

        /// <summary>
        /// Uses the default handler and the static token, and still honours the logging setting.
        /// </summary>
        public static HttpClient CreateHttpClient(TimeSpan timeout)
        {
            var httpClient = CreateHttpClient();
            httpClient.Timeout = timeout;
            return httpClient;
        }

        public static HttpClient CreateHttpClient(HttpMessageHandler httpMessageHandler, TimeSpan timeout, string sessionToken = null, bool ignoreLoggingConfig = false)
        {
            var httpClient = CreateHttpClient(httpMessageHandler, sessionToken, ignoreLoggingConfig);
            httpClient.Timeout = timeout;
            return httpClient;
        }

        public static HttpWebRequest CreateHttpWebRequest(string url)
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

            if (!string.IsNullOrEmpty(_sessionToken))
            {
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Session " + _sessionToken);
            }

            return httpWebRequest;
        }

        /// <summary>
        /// Returns "" when the header is missing or uses another scheme.
        /// </summary>
        public static string GetSessionTokenForRequest(HttpRequestMessage requestMessage)
        {
            var authorizationHeader = requestMessage.Headers.Authorization;
            if (authorizationHeader?.Scheme == SessionScheme)
            {
                return authorizationHeader.Parameter;
            }

            return "";
        }
    }
}
