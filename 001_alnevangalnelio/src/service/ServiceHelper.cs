/*
 * Wraps service requests and responses in an XML envelope, unwraps incoming ones, and rewrites
 * service endpoints through registered regex maps. Content longer than CompressionThreshold
 * characters is wrapped in a Payload root, gzip-compressed, encoded and put in a Payload
 * attribute. Shorter content, or any content while the current ServiceOptionsScope disables
 * packing, is placed inline. Unwrap reverses this and also derives ServiceOptions from the peer's
 * ApiVersion and Options values. The RunUnCompressedAndUnPacked methods open such a scope around a
 * delegate.
 */
using alnevan.galnelio.compression;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace alnevan.galnelio.service
{
    public class ServiceHelper
    {
        private class ServiceEndpointMap
        {
            public string FromEndpoint { get; protected set; }
            public string ToEndpoint { get; protected set; }
            public Regex Regex { get; protected set; }

            public ServiceEndpointMap(string fromEndpoint, string toEndpoint, Regex regex)
            {
                FromEndpoint = fromEndpoint;
                ToEndpoint = toEndpoint;
                Regex = regex;
            }
        }

        /// <summary>
        /// Known API version numbers; a higher number is a later version, and ServiceOptions
        /// compares against them with &gt;=.
        /// </summary>
        public static class AllApiVersions
        {
            public const int OneFiveSevenZero = 1570;
            public const int OneFiveEightZero = 1580;
            public const int OneFiveNineZero = 1590;
            public const int OneSixOneZero = 1610;
            public const int OneSixFourZero = 1640;
            public const int OneSixFiveZero = 1650;
            public const int OneSixSixZero = 1660;
            public const int OneSixSevenZero = 1670;
            public const int OneSixNineZero = 1690;
            public const int OneSevenZero = 1700;
            public const int OneSevenOneZero = 1710;
            public const int OneSevenTwoZero = 1720;
            public const int OneSevenFourZero = 1740;
            public const int OneSevenSixZero = 1760;
            public const int OneSevenEight = 1780;
            public const int OneSevenNine = 1790;
            public const int OneEightZero = 1800;
            public const int OneEightTwoZero = 1820;
            public const int OneEightThreeZero = 1830;
            public const int OneEightFourZero = 1840;
            public const int OneEightFourOne = 1841;
        }

        /// <summary>
        /// Length in characters above which content is packed; content of exactly 64 characters
        /// stays inline.
        /// </summary>
        private const int CompressionThreshold = 64;
        /// <summary>
        /// Sent as the ApiVersion of every wrapped request and stamped on ServiceOptions built by
        /// the public constructor.
        /// </summary>
        public const int APIVersion = AllApiVersions.OneEightFourOne;

        /// <summary>
        /// ServiceEndpointMap does not override equality, so the set compares by reference and
        /// adding the same pair twice keeps both entries.
        /// </summary>
        private static HashSet<ServiceEndpointMap> _serviceEndpointMaps = new HashSet<ServiceEndpointMap>();

        public static void AddServiceEndpointMap(string fromServiceEndpoint, string toServiceEndpoint)
        {
            // The source endpoint is used as a case-insensitive regex pattern, so characters such
            // as dots need escaping to match literally.
            var regex = new Regex(fromServiceEndpoint, RegexOptions.IgnoreCase);
            _serviceEndpointMaps.Add(new ServiceEndpointMap(fromServiceEndpoint, toServiceEndpoint, regex));
        }

        public static string ResolveServiceEndpoint(string fromService)
        {
            if (_serviceEndpointMaps.Count == 0)
            {
                return fromService;
            }

            var toService = fromService;

            foreach (var entry in _serviceEndpointMaps)
            {
                // Each map is applied to the output of the previous one, e.g., a map from "legacy"
                // to "current" turns "LegacyOrders" into "currentOrders".
                toService = entry.Regex.Replace(toService, entry.ToEndpoint);
            }

            return toService;
        }

        public static XElement Unwrap(string wrappedXmlString, out ServiceOptions serviceOptions)
        {
            XElement wrappedXml = XElement.Parse(wrappedXmlString);
            var apiVersion = readApiVersion(wrappedXml);

            serviceOptions = ServiceOptions.ResolveDefaultServiceOptions(apiVersion);

            var serviceOptionsString = wrappedXml.GetString("Options");

            if (serviceOptionsString != null)
            {
                // Options is a '|'-separated list; only DisabledCompression and DisablePacking are
                // recognized, and anything else is ignored.
                foreach (var serviceOption in serviceOptionsString.Split('|'))
                {
                    switch (serviceOption)
                    {
                        case "DisabledCompression":
                            serviceOptions.DisableCompression = true;
                            break;
                        case "DisablePacking":
                            serviceOptions.DisablePacking = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            var content = wrappedXml.GetString("Payload");

            if (!string.IsNullOrEmpty(content))
            {
                // The payload is decoded, gunzipped and parsed; its root is the Payload element
                // added by the wrap methods, which lets several top-level elements travel as one
                // XML document.
                string unzipped = CompressionHelper.Uncompress(content.Decode(), CompressionType.GZip);
                XElement innerXml = XElement.Parse(unzipped);
                // Dropping the Payload attribute and moving the inner elements up leaves the same
                // shape an inline message would have.
                wrappedXml.SetAttributeValue("Payload", null);
                wrappedXml.Add(innerXml.Elements());
            }

            return wrappedXml;
        }

        public static string WrapRequest(string requestContent, bool packingAndCompressingAllowed,string activityId)
        {
            // Example: a 100-character request with packing allowed and no scope disabling it is
            // packed; the same request inside RunUnCompressedAndUnPacked, or with
            // packingAndCompressingAllowed false, goes inline.
            if (packingAndCompressingAllowed && requestContent.Length > CompressionThreshold && (ThreadContext<ServiceOptionsScope>.Current == null || !ThreadContext<ServiceOptionsScope>.Current.ServiceOptions.DisablePacking))
            {
                // DisableCompression is not consulted here; packing and compression are switched
                // together by DisablePacking.
                string encodedRequestContent = CompressionHelper.Compress(String.Format("<Payload>{0}</Payload>", requestContent), CompressionType.GZip).Encode();
                return String.Format("<Request ApiVersion=\"{0}\" ActivityId=\"{1}\" Payload=\"{2}\" />", APIVersion, activityId, encodedRequestContent);
            }
            else
            {
                return String.Format("<Request ApiVersion=\"{0}\" ActivityId=\"{1}\">{2}</Request>", APIVersion,activityId, requestContent);
            }
        }

        public static string WrapResponse(string responseContent, bool hasErrors, long executionTime, bool log)
        {
            // Unlike WrapRequest there is no caller flag, so only the length and the current scope
            // decide.
            if (responseContent.Length > CompressionThreshold && (ThreadContext<ServiceOptionsScope>.Current == null || !ThreadContext<ServiceOptionsScope>.Current.ServiceOptions.DisablePacking))
            {
                string encodedResponseContent = CompressionHelper.Compress(String.Format("<Payload>{0}</Payload>", responseContent), CompressionType.GZip).Encode();
                // T carries the execution time, and L is 1 when log is true and 0 otherwise.
                return String.Format("<Response HasErrors=\"{0}\" T=\"{1}\" Payload=\"{2}\" L=\"{3}\" />", hasErrors, executionTime, encodedResponseContent,log ? 1 : 0);
            }
            else
            {
                return String.Format("<Response HasErrors=\"{0}\" T=\"{1}\" L=\"{3}\">{2}</Response>", hasErrors, executionTime, responseContent, log ? 1 : 0);
            }
        }

        public static T RunUnCompressedAndUnPacked<T>(Func<T> toRun)
        {
            // Opens a scope with packing and compression disabled around toRun; the scope is
            // disposed when toRun returns or throws.
            using (new ServiceOptionsScope(new ServiceOptions(true, true)))
            {
                return toRun.Invoke();
            }
        }

        public static void RunUnCompressedAndUnPacked(Action toRun)
        {
            using (new ServiceOptionsScope(new ServiceOptions(true, true)))
            {
                toRun.Invoke();
            }
        }

        private static int readApiVersion(XElement requestXml)
        {
            return requestXml.GetInt("ApiVersion");
        }
    }
}
