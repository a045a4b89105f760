/*
 * Builds and sends one HTTP POST to a server method, then returns the reply as a string, as bytes
 * or as an object read with Json.NET. Callers chain Query, Form or Data to set up the request,
 * then call one of the Post methods. Each Post method goes through post, which assembles the URL
 * and body, waits on a priority semaphore and sends through an HttpClient cached per session
 * token. The semaphores, the client cache and the Json settings are static, so every instance in
 * the process shares them. A failing status code becomes a ServiceException that carries the reply
 * body.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Net.Http;
using System.IO;
using System.Net.Http.Headers;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

using alnevan.galnelio.common;
using alnevan.galnelio.net;
using alnevan.galnelio.fx;
using alnevan.galnelio.utility;
using alnevan.galnelio.service.json;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.service
{
    public class AsyncServiceCall : ServiceRequest
    {
        /// <summary>
        /// Across all instances, at most four default-priority and two low-priority posts are in
        /// flight at once; these sizes feed the static semaphores below.
        /// </summary>
        private const int DefaultPriorityConcurrentRequestLimit = 4;
        private const int LowPriorityConcurrentRequestLimit = 2;

        /// <summary>
        /// post picks between these by _serviceCallPriority: Default uses the first, and any other
        /// value uses the low-priority one.
        /// </summary>
        public static AsyncSemaphore _defaultPriorityRequestSemaphore = new AsyncSemaphore(DefaultPriorityConcurrentRequestLimit);
        public static AsyncSemaphore _lowPriorityRequestSemaphore = new AsyncSemaphore(LowPriorityConcurrentRequestLimit);

        private ServiceCallPriority _serviceCallPriority;

        private string _serverUrl;
        private string _method;
        private string _sessionToken;

        private Dictionary<string, string> _queryParameters;

        /// <summary>
        /// Body sources: post prefers _formData when it is set, then _formStringData, then
        /// _formByteData, and otherwise sends an empty body.
        /// </summary>
        private Dictionary<string, string> _formData;
        private byte[] _formByteData;
        private string _formStringData;

        private long _contentLength;

        /// <summary>
        /// 1024 * 1000 * 10 is 10,240,000 bytes, and 1024 * 1000 * 1000 * 1.5 is 1,536,000,000
        /// bytes; tryGC forces a collection only when both are reached.
        /// </summary>
        private const long _dataLengthThreshold = 1024 * 1000 * 10;                      // 10MB
        private const long _managedMemoryThreshold = (long)(1024L * 1000 * 1000 * 1.5);  // 1.5GB

        public const string FailedServiceCallTitle = "Failed Service Call";

        /// <summary>
        /// Holds one client per session token, with the empty string used when there is no token,
        /// so each token keeps its own cookie container and Session authorization header.
        /// </summary>
        private static ConcurrentDictionary<string, HttpClient> _httpClients = new ConcurrentDictionary<string, HttpClient>();

        public static JsonSerializerSettings JsonSettings { get; protected set; }
        /// <summary>
        /// Null and default-valued members are left out when writing, and MaxDepth is set to null
        /// rather than a nesting limit.
        /// </summary>
        static AsyncServiceCall()
        {
            JsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.Auto,
                // Type names read back may name only the types a reply can hold.
                SerializationBinder = new ReplyTypeBinder(),
                ContractResolver = new PropertyNameContractResolver(),
                MaxDepth = null
            };
        }

        public override string Label
        {
            get
            {
                // e.g. "Hub-" + _method
                return "Hub-" + _method;
            }
        }

        /// <summary>
        /// Only the JSON text set by Data is reported; form fields or byte data give an empty
        /// string, whatever the flag says.
        /// </summary>
        public override string GetPayload(bool allowPackingAndCompressing)
        {
            if (_formStringData != null)
            {
                return _formStringData;
            }

            return "";
        }

        /// <summary>
        /// Cummulative timeout for the service call request operation.  Default is 300000ms (5 minutes)
        /// </summary>
        public int ServiceCallTimeOutInMinutes { get; set; } = 5;

        // Constructor
        public AsyncServiceCall(string serverUrl, string method)
        {
            _serverUrl = serverUrl;
            _method = method;
            _queryParameters = new Dictionary<string, string>();
        }

        // Constructor
        public AsyncServiceCall(string serverUrl, string method, string sessionToken, ServiceCallPriority serviceCallPriority = ServiceCallPriority.Default) : this (serverUrl, method)
        {
            _sessionToken = sessionToken;
            _serviceCallPriority = serviceCallPriority;
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, and a null value is sent as an empty string;
        /// returning this lets calls be chained.
        /// </summary>
        public AsyncServiceCall Query(string key, object value) 
        {
            _queryParameters.Add(key, value == null ? "" : value.ToString());
            return this;
        }

        // Data
        public async Task<AsyncServiceCall> Data<T>(T data, int? dataLength = null)
        {
            // Byte arrays are stored as they are. Anything else is serialized to JSON on a worker
            // task, after tryGC checks the size hint; with no hint, 0 is passed, which never
            // triggers a collection.
            if (typeof(T) == typeof(byte[]))
            {
                _formByteData = (byte[])(object)data;
            }
            else
            {
                tryGC(dataLength ?? 0);
                _formStringData = await AwaitHelper.Await(() => Task<string>.Factory.StartNew(() => {
                    return JsonConvert.SerializeObject(data, JsonSettings);
                }));
            }

            return this;
        }

        public AsyncServiceCall Form(Dictionary<string, string> dictionary)
		{
            _formData = dictionary;
            return this;
		}

        /// <summary>
        /// Creates the dictionary on first use; the indexer overwrites a repeated key instead of
        /// throwing.
        /// </summary>
        public AsyncServiceCall Form(string key, string value)
        {
            if (_formData == null)
            {
                _formData = new Dictionary<string, string>();
            }

            _formData[key] = value;

            return this;
        }

        // Begin Post +/- content
        public async Task Post()
        {
            await post();
        }

        public long ContentLength()
        {
            return _contentLength;
        }

        /// <summary>
        /// Make an async request to the server passing all the saved params, querystring params, and cookies
        /// </summary>
        public async Task<T> Post<T>()
        {
            // A reply whose media type contains text/plain is thrown as an ApplicationException
            // with the body as its message. A byte[] result reads the whole body. Other types are
            // streamed straight into the deserializer, after the reply's Content-Length (0 if
            // absent) is passed to tryGC.
            var response = await post();

            if (response.Content.Headers.ContentType.MediaType.Contains("text/plain"))
            {
                throw new ApplicationException(await response.Content.ReadAsStringAsync());
            }

            if (typeof(T) == typeof(byte[]))
            {
                return (T)(object)await AwaitHelper.Await(() => response.Content.ReadAsByteArrayAsync());
            }
            else
            {
                tryGC(response.Content.Headers.ContentLength ?? 0);

                using (var sr = new StreamReader(await AwaitHelper.Await(() => response.Content.ReadAsStreamAsync())))
                using (var reader = new JsonTextReader(sr))
                {
                    var serializer = JsonSerializer.CreateDefault(JsonSettings);
                    return serializer.Deserialize<T>(reader);
                }
            }
        }

        /// <summary>
        /// Example: 20 MB of data while 800 MB of managed memory is in use returns without
        /// collecting; 20 MB with 1.6 GB in use runs a full collection. GetTotalMemory(false) only
        /// reads the estimate and does not collect.
        /// </summary>
        private void tryGC(long dataLength)
        {
            // 10 MB
            if (dataLength < _dataLengthThreshold)
            {
                return;
            }

            var totalMemory = GC.GetTotalMemory(false);
            if (totalMemory < _managedMemoryThreshold)
            {
                return;
            }

            GC.Collect(GC.MaxGeneration);
        }

        public async Task<string> PostAndReturnRawString()
        {
            // Unlike Post<T>, a text/plain reply comes back here as the string instead of being
            // thrown.
            var response = await post();
            return await AwaitHelper.Await(() => response.Content.ReadAsStringAsync());
        }

        private async Task<HttpResponseMessage> post()
        {
            HttpResponseMessage postResponse;

            // Example: server URL S, method M and query pairs a=1 and b=2 give S/M?a=1&b=2. Each
            // key and value passes through StringHelper.UrlEncode, in dictionary enumeration
            // order.
            StringBuilder url = new StringBuilder(_serverUrl + "/" + _method);

            if (_queryParameters.Count > 0)
            {
                bool firstPair = true;
                foreach (var pair in _queryParameters)
                {
                    string key = StringHelper.UrlEncode(pair.Key);
                    string value = StringHelper.UrlEncode(pair.Value);

                    string queryParam = key + "=" + value;
                    if (firstPair)
                    {
                        url.Append("?");
                        firstPair = false;
                    }
                    else
                    {
                        url.Append("&");
                    }

                    url.Append(queryParam);
                }
            }

            HttpRequestMessage postRequest = new HttpRequestMessage(HttpMethod.Post, url.ToString());

            // To compare if server side matches this
            if (ActivityId != Guid.Empty)
            {
                postRequest.Headers.Add("ActivityId", this.ActivityId.ToString());
            }

            // With form data
            if (_formData == null)
            {
                // Without form fields, the JSON string wins over the bytes; when neither is set,
                // an empty StringContent is still attached.
                if (_formStringData != null)
                {
                    postRequest.Content = new StringContent(_formStringData, Encoding.UTF8, "application/json");
                }
                else if (_formByteData != null)
                {
                    postRequest.Content = new ByteArrayContent(_formByteData);
                }
                else
                {
                    postRequest.Content = new StringContent("");
                }
            }
            else
            {
                // The fields are joined as URL-encoded key=value pairs separated by &; for
                // example, a=1 and b=2 give a=1&b=2.
                StringBuilder formEncodedContent = new StringBuilder();
                foreach (var kvp in _formData)
                {
                    if (formEncodedContent.Length > 0)
                    {
                        formEncodedContent.Append("&");
                    }

                    formEncodedContent.Append(StringHelper.UrlEncode(kvp.Key) + "=" + StringHelper.UrlEncode(kvp.Value));
                }

                var formData = formEncodedContent.ToString();

                postRequest.Content = new StringContent(formData, Encoding.UTF8, "application/x-www-form-urlencoded");
            }

            // Request the http file but without any compression
            var client = getHttpClient();
            DateTime start = DateTime.MinValue;
            var semaphore = _serviceCallPriority == ServiceCallPriority.Default ? _defaultPriorityRequestSemaphore : _lowPriorityRequestSemaphore;
            try
            {
                // The wait and the send both sit inside try, so the finally block gives the slot
                // back whether SendAsync succeeds, times out or throws.
                await AwaitHelper.Await(() => semaphore.WaitAsync());

                start = DateTime.Now;
                postResponse = await AwaitHelper.Await(() => client.SendAsync(postRequest));
            }
            finally
            {
                semaphore.Release();
            }
            var end = DateTime.Now;
            var span = end.Subtract(start);
            var spanTotalMilliseconds = span.TotalMilliseconds;

            // On success, the content length is kept for ContentLength (0 when the header is
            // absent). The response is returned undisposed because the Post variants read its body
            // afterwards.
            if (postResponse.IsSuccessStatusCode)
            {
                // Include the uncompressed length
                _contentLength = postResponse.Content.Headers.ContentLength ?? 0;

                // Return the response
                return postResponse;
            }

            string message = String.Empty;
            string statusCode = String.Empty;

            // Reading the error body is best effort; if the read fails, the exception carries an
            // empty message along with the request URL.
            try
            {
                message = await AwaitHelper.Await(() => postResponse.Content.ReadAsStringAsync());
            }
            catch { }
            throw new ServiceException(message, message, url.ToString());
        }

        // Simply recreates the httpclient with whatever the logging being enabled or disabled.
        public static void EnableLogging()
        {
            ResetHttpClient();
        }

        public static void DisableLogging()
        {
            ResetHttpClient();
        }

        /// <summary>
        /// Takes a snapshot of the cached clients before clearing the cache, so the next calls
        /// build fresh clients that pick up the current RequestLogging state; only then are the old
        /// clients disposed.
        /// </summary>
        public static void ResetHttpClient()
        {
            var httpClients = _httpClients.Values.ToList();
            _httpClients.Clear();
            foreach (var client in httpClients)
            {
                client.Dispose();
            }
        }

        private HttpClient getHttpClient()
        {
            // A missing token maps to the empty-string key, which shares one client that has no
            // Authorization header.
            var key = _sessionToken ?? "";

            HttpClient client = null;
            if (!_httpClients.TryGetValue(key, out client))
            {
                HttpMessageHandler httpMessageHandler = ServiceBase.DefaultHttpClientHandler;
                // A handler supplied through ServiceBase.DefaultHttpClientHandler is shared, so
                // the client must not dispose it. A handler created here belongs to the client and
                // is disposed with it.
                bool disposeHandler = httpMessageHandler == null;
                if (httpMessageHandler == null)
                {
                    HttpClientHandler httpClientHandler = new HttpClientHandler();
                    SessionCookies.SetCookieContainer(key, httpClientHandler);

                    if (httpClientHandler.SupportsAutomaticDecompression)
                    {
                        httpClientHandler.AutomaticDecompression = System.Net.DecompressionMethods.None;
                    }

                    httpMessageHandler = httpClientHandler;
                }

                // The logging wrapper is added only when a client is built, which is why the
                // logging toggles call ResetHttpClient.
                if (RequestLogging.Enabled)
                {
                    httpMessageHandler = new LoggingHandler(httpMessageHandler);
                }

                client = new HttpClient(httpMessageHandler, disposeHandler)
                {
                    Timeout = TimeSpan.FromMinutes(this.ServiceCallTimeOutInMinutes)
                };

                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (!String.IsNullOrEmpty(key))
                {
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Session", key);
                }

                _httpClients[key] = client;
            }

            return client;
        }

        /// <summary>
        /// Binds a type name only to this product's own types, primitives, enums, strings, System
        /// value types and generic collections of those; any other name is refused.
        /// </summary>
        private sealed class ReplyTypeBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// The default binder resolves the name first. If the resolved type is outside the
            /// allowed set, a JsonSerializationException is thrown and deserialization stops.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!isAllowed(type))
                {
                    throw new JsonSerializationException("Type is not permitted: " + typeName);
                }
                return type;
            }

            private static bool isAllowed(Type type)
            {
                // Arrays and closed generics are checked recursively. For example, List<int>
                // passes because List<> is a System.Collections.Generic definition and int is
                // primitive; Dictionary<string, T> fails whenever T fails.
                if (type.IsArray) return isAllowed(type.GetElementType());
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    return isAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(isAllowed);
                }
                string ns = type.Namespace ?? string.Empty;
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(object)
                    || (type.IsValueType && ns == "System")
                    || ns == "alnevan" || ns.StartsWith("alnevan.", StringComparison.Ordinal)
                    || (type.IsGenericTypeDefinition && ns == "System.Collections.Generic");
            }
        }
    }
}// service
