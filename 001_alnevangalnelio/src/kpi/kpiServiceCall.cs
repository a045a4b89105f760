/*
 * Builds and sends one HTTP request to a kpi endpoint through a single shared HttpClient. Callers
 * add query parameters with Query or SetDiagnosticsOptions, then call one of the Get, Post, Put or
 * stream methods. Each of these goes through send, which builds the url, copies the endpoint
 * headers, encodes the body with createContent and applies the per-call timeout. The typed methods
 * dispose the response after readResult has turned its body into the asked type, while the stream
 * methods leave it open and pass the body on. Parameters stay in the instance, so every later call
 * on the same object sends them again.
 */
using alnevan.galnelio.diagnostics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// One REST call to a kpi endpoint: the endpoint's headers are sent with it, request data goes as
    /// JSON (a Stream or byte[] as octet-stream), and JSON replies are read into the asked type. A
    /// reply that is not a success is thrown as a kpiException carrying the service's error info.
    /// </summary>
    public class kpiServiceCall
    {
        /// <summary>
        /// One client serves every instance, so its Timeout is set once, to infinite. The real
        /// limit comes from ServiceCallTimeOutInMinutes through the linked token in send, and a
        /// finite client Timeout would cut long calls short before that limit.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        private readonly kpiEndpoint _endpoint;
        /// <summary>
        /// Kept in the order added and never cleared; a name added twice appears twice in the url.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _queryParameters = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Read by send on each call and applied with CancelAfter: 0 cancels the call at once, and
        /// a negative value makes CancelAfter throw ArgumentOutOfRangeException.
        /// </summary>
        public int ServiceCallTimeOutInMinutes { get; set; }

        public kpiServiceCall(kpiEndpoint endpoint, int serviceCallTimeOutInMinutes)
        {
            _endpoint = endpoint;
            ServiceCallTimeOutInMinutes = serviceCallTimeOutInMinutes;
        }

        /// <summary>
        /// When diagnostics are enabled, asks the server for them and allows the call the diagnostics timeout.
        /// </summary>
        public void SetDiagnosticsOptions(ServerDiagnosticsOptions options)
        {
            // Null or disabled options leave the timeout and the query as they were.
            if (options == null || !options.Enabled)
            {
                return;
            }

            // Overrides the timeout given to the constructor. Calling this method twice adds the
            // diagnostics parameters twice, because Query only appends.
            ServiceCallTimeOutInMinutes = ServerDiagnosticsOptions.ServiceCallTimeoutInMinutes;
            Query(ServerDiagnosticsOptions.QueryParameterNames.DiagnosticsEnabled, "true");
            if (!string.IsNullOrEmpty(options.VariableNameFilter))
            {
                Query(ServerDiagnosticsOptions.QueryParameterNames.VariableNameFilter, options.VariableNameFilter);
            }
            if (options.IncludeCache)
            {
                Query(ServerDiagnosticsOptions.QueryParameterNames.IncludeCache, "true");
            }
        }

        /// <summary>
        /// Returns this so calls can be chained, as in call.Query("a", "1").Query("b", "2").
        /// </summary>
        public kpiServiceCall Query(string name, string value)
        {
            _queryParameters.Add(new KeyValuePair<string, string>(name, value));
            return this;
        }

        /// <summary>
        /// The full url of the call, query parameters included.
        /// </summary>
        public string CreateUrl()
        {
            var url = _endpoint.Url;
            if (_queryParameters.Count == 0)
            {
                return url;
            }

            // Keys and values are escaped, and a null value becomes empty: the parameters (a, "1
            // 2") and (b, null) give the query a=1%202&b=.
            var query = string.Join("&", _queryParameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            // A url that already has a query gets the new parameters after &, so a url ending in
            // /x?v=1 becomes /x?v=1&a=1%202&b=.
            return url + (url.Contains("?") ? "&" : "?") + query;
        }

        public async Task<T> Get<T>(CancellationToken cancellationToken = default)
        {
            // The response is disposed only after readResult has read the whole body.
            using (var response = await send(HttpMethod.Get, null, cancellationToken, null))
            {
                return await readResult<T>(response);
            }
        }

        public Task<T> Post<T>(object data = null, CancellationToken cancellationToken = default)
        {
            // Sends the data typed as object and no session token, so the endpoint's own
            // Authorization header is kept.
            return Post<T, object>(data, cancellationToken);
        }

        /// <param name="sessionToken">When given, authorizes the call with this session instead of the context's.</param>
        public async Task<TResult> Post<TResult, TData>(TData data, CancellationToken cancellationToken = default, string sessionToken = null)
        {
            using (var response = await send(HttpMethod.Post, data, cancellationToken, sessionToken))
            {
                return await readResult<TResult>(response);
            }
        }

        /// <summary>
        /// A POST whose JSON reply is handed back as it came, unparsed.
        /// </summary>
        public async Task<string> PostWithJsonResult(object data, CancellationToken cancellationToken = default)
        {
            using (var response = await send(HttpMethod.Post, data, cancellationToken, null))
            {
                // The body is returned whatever its content type; an empty body gives an empty
                // string, not null.
                return await response.Content.ReadAsStringAsync();
            }
        }

        public async Task<T> Put<T>(object data = null, CancellationToken cancellationToken = default)
        {
            using (var response = await send(HttpMethod.Put, data, cancellationToken, null))
            {
                return await readResult<T>(response);
            }
        }

        /// <summary>
        /// A PUT whose reply is the service's true or false.
        /// </summary>
        public Task<bool> Put(object data, CancellationToken cancellationToken = default)
        {
            // readResult turns an empty body into default(bool), so a reply with no body reads as
            // false.
            return Put<bool>(data, cancellationToken);
        }

        public async Task<Stream> GetStream(CancellationToken cancellationToken = default)
        {
            // The response is not disposed here. The returned stream reads the body as it arrives,
            // and the caller must dispose it.
            return (await getHeaderedStream(HttpMethod.Get, null, cancellationToken)).Stream;
        }

        /// <summary>
        /// Hands the reply body to work; the call ends when work has finished.
        /// </summary>
        public async Task GetStream(Func<Stream, Task> work)
        {
            // The headered stream is disposed once work completes or throws. No cancellation token
            // is passed, so only ServiceCallTimeOutInMinutes limits the call.
            using (var stream = await getHeaderedStream(HttpMethod.Get, null, default))
            {
                await work(stream.Stream);
            }
        }

        public async Task<Stream> GetStreamPost(object data = null, CancellationToken cancellationToken = default)
        {
            return (await getHeaderedStream(HttpMethod.Post, data, cancellationToken)).Stream;
        }

        /// <summary>
        /// A GET that carries data in its body, for lists too long for a url.
        /// </summary>
        public async Task<Stream> GetStreamWithData(object data, CancellationToken cancellationToken = default)
        {
            // The data goes through createContent just as for a POST, so it is sent as a JSON body
            // on a GET.
            return (await getHeaderedStream(HttpMethod.Get, data, cancellationToken)).Stream;
        }

        public Task<kpiHeaderedStream> GetHeaderedStream(CancellationToken cancellationToken = default)
        {
            return getHeaderedStream(HttpMethod.Get, null, cancellationToken);
        }

        public Task<kpiHeaderedStream> PostAndGetHeaderedStream(object data, CancellationToken cancellationToken = default)
        {
            return getHeaderedStream(HttpMethod.Post, data, cancellationToken);
        }

        private async Task<kpiHeaderedStream> getHeaderedStream(HttpMethod method, object data, CancellationToken cancellationToken)
        {
            // ResponseHeadersRead makes send return once the headers are in, leaving the body
            // unread so it can be streamed.
            var response = await send(method, data, cancellationToken, null, HttpCompletionOption.ResponseHeadersRead);
            // The content headers (length, range, disposition) carry the response's own headers too.
            var headers = response.Content.Headers;
            foreach (var header in response.Headers)
            {
                // A header that the content collection does not accept makes
                // TryAddWithoutValidation return false and is skipped without error. A name that
                // is already present gets the extra values.
                headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            return new kpiHeaderedStream(await response.Content.ReadAsStreamAsync(), headers);
        }

        private async Task<HttpResponseMessage> send(HttpMethod method, object data, CancellationToken cancellationToken, string sessionToken,
            HttpCompletionOption completion = HttpCompletionOption.ResponseContentRead)
        {
            // The url is built at send time, so every parameter added before this call is
            // included.
            var request = new HttpRequestMessage(method, CreateUrl());
            // A null header map is treated as empty.
            foreach (var header in _endpoint.Headers ?? new Dictionary<string, string>())
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            if (sessionToken != null)
            {
                // The endpoint's Authorization value is removed first so that only one goes out;
                // token abc is sent as "Session abc".
                request.Headers.Remove(kpiEndpoint.HeaderNames.Authorization);
                request.Headers.TryAddWithoutValidation(kpiEndpoint.HeaderNames.Authorization, $"Session {sessionToken}");
            }
            request.Content = createContent(data);

            // The linked source cancels on the caller's token or on the timeout, whichever comes
            // first.
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                timeout.CancelAfter(TimeSpan.FromMinutes(ServiceCallTimeOutInMinutes));
                var response = await _httpClient.SendAsync(request, completion, timeout.Token);
                if (!response.IsSuccessStatusCode)
                {
                    // The error body is read in full even for streamed calls, so the exception
                    // carries the service's text.
                    var body = await response.Content.ReadAsStringAsync();
                    kpiExceptionInfo info = null;
                    try
                    {
                        // Text that is not JSON is caught and leaves info null; an empty body also
                        // deserializes to null.
                        info = JsonConvert.DeserializeObject<kpiExceptionInfo>(body);
                    }
                    catch (JsonException)
                    {
                    }
                    response.Dispose();
                    // Without parsed info, the status code and the raw body are used: a 404 with
                    // body Not found gives errorCode "404" and message "Not found". StatusCode
                    // stays readable after Dispose.
                    throw new kpiException(info ?? new kpiExceptionInfo { errorCode = ((int)response.StatusCode).ToString(), message = body }, response.StatusCode);
                }
                // On success the response goes back undisposed, and the caller owns it: typed
                // methods wrap it in using, and streaming ones hand its body on.
                return response;
            }
        }

        private static HttpContent createContent(object data)
        {
            // The cases are tried in order, so any Stream subclass such as MemoryStream goes as
            // octet-stream. A string falls to the default and is JSON-encoded, so abc is sent with
            // surrounding quotes.
            switch (data)
            {
                case null:
                    return null;
                case Stream stream:
                    return withType(new StreamContent(stream), "application/octet-stream");
                case byte[] bytes:
                    return withType(new ByteArrayContent(bytes), "application/octet-stream");
                default:
                    return new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            }
        }

        private static HttpContent withType(HttpContent content, string mediaType)
        {
            content.Headers.ContentType = new MediaTypeHeaderValue(mediaType);
            return content;
        }

        private static async Task<T> readResult<T>(HttpResponseMessage response)
        {
            // byte[] and Stream skip JSON. The Stream is a MemoryStream over the full body, so it
            // stays usable after the caller disposes the response.
            if (typeof(T) == typeof(byte[]))
            {
                return (T)(object)await response.Content.ReadAsByteArrayAsync();
            }
            if (typeof(T) == typeof(Stream))
            {
                return (T)(object)new MemoryStream(await response.Content.ReadAsByteArrayAsync());
            }

            var body = await response.Content.ReadAsStringAsync();
            if (string.IsNullOrEmpty(body))
            {
                // An empty body gives default(T): null for reference types, 0 or false for value
                // types.
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(body);
        }
    }
}
