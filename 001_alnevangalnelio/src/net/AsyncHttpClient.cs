/*
 * Sends HTTP POST requests and turns each reply into a PostResult. One HttpClient is cached per
 * session token in static dictionaries that every instance shares. The public PostAsync overloads
 * wrap the body in a PostData, either a raw string or form-encoded pairs. postAsync then gets or
 * builds the client for the token, builds the request and sends it. On a 404 it resends once with
 * the token in the query string, then collects the body, errors and timings. A post that throws
 * marks its token's client to be rebuilt on next use, and static events report activity changes,
 * each request built and each finished post.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

using alnevan.galnelio.common;
using alnevan.galnelio.service;
using alnevan.galnelio.message;

namespace alnevan.galnelio.net
{
    public class AsyncHttpClient
    {
        static readonly ILogger _logger = Logger.Create("AsyncHttpClient");

        // HttpClient needs to persist while there are outstanding requests otherwise you 
        // get errors that the handles were closed.  To accomplish this we save a HttpClient
        // instance per session token and never close it for the life of the application.
        // Note that setting the timeout is the way to close a session when it hits that
        // time AND when we call ResetHttpClient
        private static Dictionary<string, HttpClient> _httpClients = new Dictionary<string, HttpClient>();
        /// <summary>
        /// Set to true for a token whose last post threw; getHttpClient removes the entry and
        /// builds a new client on that token's next use. A null token is stored under "", the same
        /// key _httpClients uses.
        /// </summary>
        private static Dictionary<string, bool> _resetNeeded = new Dictionary<string, bool>();
        /// <summary>
        /// Lock for building, storing and flagging clients, so two posts for the same token cannot
        /// both build a client.
        /// </summary>
        private static object _httpClientSync = new object();

        /// <summary>
        /// One clock started when the type loads. postAsync only subtracts two of its readings, so
        /// only intervals matter, never the absolute value.
        /// </summary>
        private static Stopwatch _stopWatch = Stopwatch.StartNew();

        /// <summary>
        /// Count of posts in flight, changed only through Interlocked so concurrent posts never
        /// lose an update.
        /// </summary>
        private static int _activeCount;

        /// <summary>
        /// Raised for every request built, including the resend after a 404, before it is sent, so
        /// subscribers can still alter it.
        /// </summary>
        public static event EventHandler<HttpRequestMessageCreatedEventArgs> HttpRequestMessageCreated;
        /// <summary>
        /// Optional handler from the constructor; when set, each client this instance builds wraps
        /// it instead of a fresh HttpClientHandler with session cookies.
        /// </summary>
        HttpMessageHandler _initialClientHandler;

        // Can be used to detect a client has failed and needs to be restarted
        public class HttpClientExceptionEventArgs : EventArgs
        {
            public string Message { get; set; }

            public HttpClientExceptionEventArgs(string message)
            {
                Message = message;
            }
        }

        public static bool IsActive => _activeCount > 0;

        public static event EventHandler IsActiveChanged;

        static AsyncHttpClient()
        {
            ServicePointManagerHelper.Init();
        }

        /// <summary>
        /// IsActiveChanged fires only on the step from 0 to 1, with a null sender; subscriber
        /// exceptions are swallowed so counting can never fail a post.
        /// </summary>
        void incrementActiveCount()
        {
            if (Interlocked.Increment(ref _activeCount) == 1)
            {
                try
                {
                    IsActiveChanged?.Invoke(null, EventArgs.Empty);
                }
                catch { }
            }
        }

        /// <summary>
        /// Mirror of incrementActiveCount: the event fires only when the count falls from 1 back to
        /// 0.
        /// </summary>
        void decrementActiveCount()
        {
            if (Interlocked.Decrement(ref _activeCount) == 0)
            {
                try
                {
                    IsActiveChanged?.Invoke(null, EventArgs.Empty);
                }
                catch { }
            }
        }

        public ThreadingType Threading { get; set; }
        /// <summary>
        /// Seconds, converted with TimeSpan.FromSeconds when a client is built. Because clients are
        /// cached per token across all instances, the first instance to build a token's client
        /// fixes its timeout and handler until a reset.
        /// </summary>
        public int Timeout { get; protected set; }

        public AsyncHttpClient(int timeout, HttpMessageHandler messageHandler = null)
        {
            Timeout = timeout;
            _initialClientHandler = messageHandler;
        }

        /// <summary>
        /// Enabling and disabling only clear the cache; the next client for each token is built
        /// with or without a LoggingHandler according to RequestLogging.Enabled at that moment.
        /// </summary>
        public static void EnableLogging()
        {
            ResetHttpClient();
        }

        public static void DisableLogging()
        {
            ResetHttpClient();
        }


        public async Task<PostResult> PostAsync(string sessionToken, string serverUrl, string data)
        {
            return await PostAsync(sessionToken, serverUrl, new StringPostData { Data = data });
        }

        /// <summary>
        /// postAsync increments the count again, so this call holds two counts until both finally
        /// blocks run; IsActive only tests for above zero, so the result is the same.
        /// </summary>
        public async Task<PostResult> PostAsync(
            string sessionToken,
            string serverUrl,
            PostData postData)
        {
            try
            {
                incrementActiveCount();
                return await postAsync(
                    sessionToken, serverUrl, postData, null);
            }
            finally
            {
                decrementActiveCount();
            }
        }

        /// <summary>
        /// Form-encodes the pairs, so {"a":"x y","b":"1"} becomes "a=x%20y&amp;b=1". postValues
        /// must not be null, since its Keys are read at once. httpHeaders may be null.
        /// </summary>
        public async Task<PostResult> PostAsync(
            string sessionToken,
            string serverUrl,
            IDictionary<string, string> postValues,
            IDictionary<string, string> httpHeaders)
        {
            var builder = new StringBuilder();
            foreach (var key in postValues.Keys)
            {
                if (builder.Length > 0) builder.Append("&");
                builder.Append(Uri.EscapeDataString(key));
                builder.Append("=");
                builder.Append(getEscapedData(postValues[key]));
            }

            var data = new StringPostData { Data = builder.ToString() };

            return await postAsync(sessionToken, serverUrl, data, httpHeaders);
        }

        /// <summary>
        /// Escapes the string in chunks and joins the results. A 40000-character value is escaped
        /// as 16364, 16364 and 7272 characters.
        /// </summary>
        string getEscapedData(string value)
        {
            // The max possible length for an escaped string is:
            // 3 * len
            // To manage this just escape as much of the string as is
            // safely possible given the length constraint.
            var EscapeDataMaximumCharLength = 16364;
            var currentIndex = 0;

            var builder = new StringBuilder();
            // An empty value skips the loop and yields "".
            while (currentIndex < value.Length)
            {
                var remainingLength = value.Length - currentIndex;
                var sizeToEscape = (remainingLength > EscapeDataMaximumCharLength ? EscapeDataMaximumCharLength : remainingLength);
                var partialValue = value.Substring(currentIndex, sizeToEscape);

                builder.Append(Uri.EscapeDataString(partialValue));
                currentIndex += sizeToEscape;
            }

            return builder.ToString();
        }

        public static event EventHandler<AsyncHttpClientPostedEventArgs> AsyncHttpClientPosted;

        /// <summary>
        /// Send failures do not throw to the caller. They become errors in the DataResult, and null
        /// is returned only if the outer catch runs.
        /// </summary>
        async Task<PostResult> postAsync(
            string sessionToken,
            string serverUrl,
            PostData postData,
            IDictionary<string, string> httpHeaders)
        {
            PostResult postResult = null;
            incrementActiveCount();
            string response = null;
            HttpResponseMessage responseMessage = null;
            Exception serviceException = null;
            try
            {
                var dataResult = new DataResult<string>();
                long responseSize = 0;
                var platformDuration = 0;
                long elapsedStart = 0;
                try
                {
                    var httpClient = getHttpClient(sessionToken);
                    var requestMessage = getHttpRequestMessage(serverUrl, postData, httpHeaders);
                    // The start time is taken after the client and request are built, so elapsed
                    // covers the send, any resend and the body read.
                    elapsedStart = _stopWatch.ElapsedMilliseconds;
                    responseMessage = await httpClient.SendAsync(requestMessage);
                    // Example: a 404 for "/api/items" with token "abc" is resent once to
                    // "/api/items?sessionToken=abc", and for "/api/items?x=1" to
                    // "/api/items?x=1&sessionToken=abc". There is no resend if the URL already
                    // contains "sessiontoken" in any letter case.
                    if (responseMessage.StatusCode == HttpStatusCode.NotFound &&
                        !string.IsNullOrEmpty(sessionToken) &&
                        !serverUrl.ToLower().Contains("sessiontoken"))
                    {
                        // Handle 404 for controller and default action in case the server has a rule
                        // that routes by sessionToken=. If it was not the controller was a normal 404.
                        if (serverUrl.Contains("?"))
                        {
                            serverUrl = serverUrl + "&sessionToken=" + sessionToken;
                        }
                        else
                        {
                            serverUrl = serverUrl + "?sessionToken=" + sessionToken;
                        }

                        // A new message is built because an HttpRequestMessage cannot be sent
                        // twice; HttpRequestMessageCreated fires again for it.
                        requestMessage = getHttpRequestMessage(serverUrl, postData, httpHeaders);
                        responseMessage = await httpClient.SendAsync(requestMessage);
                    }

                    // The body is read whatever the status; on failure it becomes the text of the
                    // ErrorMessage added to the result.
                    response = await responseMessage.Content.ReadAsStringAsync();
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        // Only a successful reply sets the size, taken from Content-Length and 0
                        // when that header is absent.
                        responseSize = responseMessage.Content.Headers.ContentLength ?? 0;
                        dataResult.Result = response;
                    }
                    else
                    {
                        var errorMessage = new ErrorMessage(response);
                        dataResult.AddError(errorMessage);
                    }

                    foreach (var kvp in responseMessage.Headers)
                    {
                        if (kvp.Key == "PlatformDuration")
                        {
                            // Only the first value of the PlatformDuration header is used. A
                            // non-numeric value makes int.Parse throw, and the catch below handles
                            // it like a failed send.
                            platformDuration = kvp.Value.Any() ? int.Parse(kvp.Value.First()) : 0;
                            break;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The current client stays cached and is used until the next getHttpClient
                    // call sees this flag and replaces it.
                    lock (_httpClientSync)
                    {
                        _resetNeeded[sessionToken ?? ""] = true;
                    }

                    _logger.Error(exception.ToString());

                    // Common problems, system going offline or some invalid request
                    // formatting.
                    dataResult.AddError(new ExceptionErrorMessage(exception));
                    serviceException = exception;
                }

                // Example: elapsed 250 ms with PlatformDuration 180 gives networkDuration 70. With
                // no such header, or a value of 0, networkDuration is 0.
                var elapsed = (int)(_stopWatch.ElapsedMilliseconds - elapsedStart);
                var networkDuration = platformDuration == 0 ? 0 : elapsed - platformDuration;
                postResult = new PostResult(dataResult, elapsed, networkDuration, responseSize);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.ToString());
                serviceException = ex;
            }
            finally
            {
                decrementActiveCount();
            }

            // Raised after the count is decremented. responseMessage and response are null when
            // the send threw before a reply, and serviceException is null on success, even for an
            // error status.
            if (AsyncHttpClientPosted != null)
            {
                try
                {
                    var postedEventArgs = new AsyncHttpClientPostedEventArgs(this, responseMessage, response, serviceException);
                    AsyncHttpClientPosted(this, postedEventArgs);
                }
                catch (Exception ex)
                {
                    _logger.Error("An exception occurred calling event AsyncHttpClientPosted: " + ex.ToString());
                }
            }

            return postResult;
        }

        /// <summary>
        /// Drops every cached client without disposing it, as disposing would also dispose a
        /// handler given to the constructor and shared by other clients. The flags in
        /// _resetNeeded are left as they are.
        /// </summary>
        public static void ResetHttpClient()
        {
            lock (_httpClientSync)
            {
                _httpClients.Clear();
            }
        }

        /// <summary>
        /// Null maps to "", and this matching Authorization-free key means RequestHelper's fallback
        /// to its static token never applies here. The first test runs without the lock, and the
        /// test is repeated under the lock before building.
        /// </summary>
        HttpClient getHttpClient(string sessionToken)
        {
            if (sessionToken == null)
            {
                sessionToken = "";
            }

            HttpClient httpClient = null;
            if (!_httpClients.TryGetValue(sessionToken, out httpClient) || _resetNeeded.ContainsKey(sessionToken))
            {
                lock (_httpClientSync)
                {
                    if (!_httpClients.TryGetValue(sessionToken, out httpClient)
                        || (_resetNeeded.ContainsKey(sessionToken) && _resetNeeded[sessionToken]))
                    {
                        if(_resetNeeded.ContainsKey(sessionToken)) { 
                            _resetNeeded.Remove(sessionToken);
                        }
                        // Handler chain from inside out: the given or new base handler, an
                        // optional LoggingHandler, then ErrorProviderHandler outermost. The
                        // outermost handler sees each request first and each reply last.
                        var handler = _initialClientHandler;
                        if (handler == null)
                        {
                            var httpClientHandler = new HttpClientHandler();
                            SessionCookies.SetCookieContainer(sessionToken, httpClientHandler);
                            handler = httpClientHandler;
                        }

                        // log if enabled

                        if (RequestLogging.Enabled)
                        {
                            handler = new LoggingHandler(handler);
                        }
                        // Register for errors
                        handler = new ErrorProviderHandler(handler);

                        // timeout for httpclient must be for the whole request.
                        // If we need smaller timeouts for different requests then
                        // we would have to implement our own timeout handling
                        httpClient = RequestHelper.CreateHttpClient(
                            handler,
                            TimeSpan.FromSeconds(Timeout),
                            sessionToken);

                        // Add custom header to allow mobile browsing proxies to keep the connection alive
                        httpClient.DefaultRequestHeaders.Add("Connection", "Keep-Alive");
                        // Replaces any earlier client for this token, which happens when the token
                        // was flagged for reset.
                        _httpClients[sessionToken] = httpClient;
                    }
                }
            }

            return httpClient;
        }

        /// <summary>
        /// Picks the content by PostData subclass. Any other subclass throws HostException, which
        /// postAsync records as an error. A throw from a HttpRequestMessageCreated subscriber takes
        /// the same path.
        /// </summary>
        HttpRequestMessage getHttpRequestMessage(string serverUrl, PostData postData, IDictionary<string, string> httpHeaders)
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, serverUrl);
            if (postData is StringPostData)
            {
                httpRequestMessage.Content = new StringContent(
                    ((StringPostData)postData).Data,
                    Encoding.UTF8,
                    "application/x-www-form-urlencoded");
            }
            else if (postData is JsonPostData)
            {
                httpRequestMessage.Content = new StringContent(
                    ((JsonPostData)postData).Data,
                    Encoding.UTF8,
                    "application/json");
            }
            else if (postData is BytePostData)
            {
                // Sends Count bytes starting at Offset; no Content-Type is set for this case.
                var byteArrayPostData = postData as BytePostData;
                httpRequestMessage.Content = new ByteArrayContent(byteArrayPostData.Data, byteArrayPostData.Offset, byteArrayPostData.Count);
            }
            else
            {
                throw new HostException("PostData type not implemented");
            }

            if (httpHeaders != null)
            {
                foreach (var httpHeader in httpHeaders)
                {
                    // Headers are added without validation, so values the framework would reject
                    // with Add are still sent.
                    httpRequestMessage.Headers.TryAddWithoutValidation(httpHeader.Key, httpHeader.Value);
                }
            }

            if (HttpRequestMessageCreated != null)
            {
                HttpRequestMessageCreated(this, new HttpRequestMessageCreatedEventArgs(httpRequestMessage));
            }

            return httpRequestMessage;
        }
    }
}
