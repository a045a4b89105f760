/*
 * Builds and parses the text forms of navigation links. An entity link is a domain code and a
 * hexadecimal entity id joined by 'z'; GenerateLink makes it, ResolveLink splits it, and the URL
 * builders pass it to EnvironmentEndPoints. QR links add an upper-cased environment and a short
 * Guid. Page links pack a page name and parameters into URL-encoded Base64. App-start links arrive
 * as JSON, either URL-encoded or hex-encoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using alnevan.galnelio.environment;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;
using alnevan.environment;
using Newtonsoft.Json;

namespace alnevan.galnelio.navigation
{
    /// <summary>
    /// Holds the parts ParseQRLink extracts; QRLink keeps the full input string.
    /// </summary>
    public class QRCodeLink
    {
        public string BaseUrl { get; }
        public string Environment { get; }
        public string DomainCode { get; }
        public string ShortGuid { get; }
        public string QRLink { get; }

        public QRCodeLink(string baseUrl, string environment, string domainCode, string shortGuid, string qrLink)
        {
            BaseUrl = baseUrl;
            Environment = environment;
            DomainCode = domainCode;
            ShortGuid = shortGuid;
            QRLink = qrLink;
        }

        public override string ToString()
        {
            return $"BaseUrl: {BaseUrl}, Environment: {Environment}, DomainCode: {DomainCode}, ShortGuid: {ShortGuid}, QRLink: {QRLink}";
        }
    }

    public class ResolveLinkResult
    {
        public long EntityId { get; set; }
        public string DomainCode { get; set; }

        public ResolveLinkResult() { }
    }

    public static class NavigationLinkHelper
    {
        public const string MessageActionUriSegment = @"/MessageAction/";
        public const string OauthConsentUriSegment = @"/oauth/";
        public const string SharedcartUriSegment = @"/sharedcart";

        /// <summary>
        /// Document is the default link type; every link type gets the same domain-and-id token.
        /// </summary>
        public static string GenerateUrlLink(Int64 entityId, string domainCode, string environment, LinkType linkType = LinkType.Document)
        {
            string alnevanLink = GenerateLink(entityId, domainCode);
            return EnvironmentEndPoints.LinkURL(environment, alnevanLink, linkType);
        }

        public static string GenerateQRLink(string domainCode, string environment)
        {
            string baseUrl = EnvironmentEndPoints.LaunchUrl(environment);
            // Upper-casing the environment and removing its dots leaves no lowercase 'z' in it, so
            // the first 'z' always ends that part when ParseQRLink splits the link. For
            // environment dev.1 the token is DEV1, then z, the domain code, z and the short Guid.
            return $"{baseUrl}/qr/{environment.ToUpper().Replace(".", "")}z{domainCode}z{Base64.EncodeToShortGuid(Guid.NewGuid())}";
        }

        public static QRCodeLink ParseQRLink(string qrLink)
        {
            // Each lazy group stops at the first 'z' it meets, so a domain code containing 'z' is
            // cut there and the rest goes into the guid group. The greedy baseUrl takes everything
            // before the last QR segment. Returns null when the input does not match.
            string pattern = $@"^(?<baseUrl>.+){QRUriSegment}(?<environment>[^/]+?)z(?<domainCode>[^/]+?)z(?<guid>[^/]+)$";
            Match match = Regex.Match(qrLink, pattern);
            if(!match.Success)
                return null;
             
            string baseUrl = match.Groups["baseUrl"].Value;
            string environment = match.Groups["environment"].Value;
            string domainCode = match.Groups["domainCode"].Value;
            string shortGuid = match.Groups["guid"].Value;

            return new QRCodeLink(baseUrl, environment, domainCode, shortGuid, qrLink);
        }


        public static string GenerateFileLink(Int64 entityId, string domainCode, string environment)
        {
            string alnevanLink = GenerateLink(entityId, domainCode);
            return EnvironmentEndPoints.FileURL(environment, alnevanLink);
        }

        public static string GenerateFolderLink(Int64 entityId, string domainCode, string environment)
        {
            string alnevanLink = GenerateLink(entityId, domainCode);
            return EnvironmentEndPoints.FolderURL(environment, alnevanLink);
        }

        /// <summary>
        /// Static readonly fields are set before any static method of the class runs, so
        /// ParseQRLink can use QRUriSegment even though it is declared further down.
        /// </summary>
        public static readonly string LinkUriSegment = $@"/{LinkType.Document.ToUrlPathPart()}/";
        public static readonly string QRUriSegment = $@"/{LinkType.QR.ToUrlPathPart()}/";
        public static readonly string AnonymousFolderUriSegment = $@"/{LinkType.Folder.ToUrlPathPart()}/";
        public static readonly string AnonymousFileUriSegment = $@"/{LinkType.File.ToUrlPathPart()}/";

        public static readonly string PageLinkUriSegment = $@"/{LinkType.Page.ToUrlPathPart()}/";
        public static readonly string AppStartUriSegment = $@"/{LinkType.AppStart.ToUrlPathPart()}/";
        public static readonly string AppStartUriQuerySegment = "/?AppStartLink=";

        public static string GenerateLink(Int64 entityId, string domainCode)
        {
            // Uppercase hex keeps 'z' out of the id part, so ResolveLink can split at the first
            // 'z': entityId 255 with domain ABC gives ABCzFF.
            return $"{domainCode}z{entityId.ToString("X")}";
        }

        public static StartLink ParseAppStartlink(string link)
        {
            // When the link is coming from URL, it will be url-encoded.
            // When the link is coming from the link query string, it will be in Hex encoding format.
            link = link.UrlDecode()?.Trim();
            // An empty link after trimming makes First throw.
            if( link.First() != '{' )
                link = HexadecimalEncoding.DecodeString(link);
            return JsonConvert.DeserializeObject<StartLink>(link);
        }

        public static ResolveLinkResult ResolveLink(string link)
        {
            // Splits at the first 'z' and parses the rest as base 16, so ABCzFF gives domain ABC
            // and id 255. A link without a 'z' makes IndexOf return -1 and Substring throw.
            int index = link.IndexOf('z');
            string domainCode = link.Substring(0, index);
            Int64 entityId = Convert.ToInt64(link.Substring((index + 1)), 16);
            
            return new ResolveLinkResult
            {
                EntityId = entityId,
                DomainCode = domainCode
            };
        }

        public static string GenerateUrlMessageLink(string environment, Int64 id)
        {
            return GenerateUrlPageLink("Messages", environment, new KeyValuePair<string, string>("Id", id.ToString()));
        }

        public static string GenerateUrlMessageLink(string environment, string id)
        {
            return GenerateUrlPageLink("Messages", environment, new KeyValuePair<string, string>("Id", id));
        }

        public static string GenerateUrlTaskLink(string environment, Int64 domainId, Int64 id)
        {
            return GenerateUrlPageLink("Tasks", environment, new KeyValuePair<string, string>("Id", id.ToString()), new KeyValuePair<string, string>("DomainId", domainId.ToString()));
        }

        public static string GenerateUrlPageLink(string pageName, string environment, params KeyValuePair<string, string>[] parameters)
        {
            string pageLink = GeneratePageLink(pageName, parameters);
            return EnvironmentEndPoints.PageLinkURL(environment, pageLink);
        }

        public static string GeneratePageLink(string pageName, params KeyValuePair<string, string>[] parameters)
        {
            string pageParameters = string.Empty;
            // Without parameters, the encoded text is the page name followed by a bare '|', for
            // example Messages|.
            if (parameters != null && parameters.Length > 0)
                pageParameters = ParameterHelper.CreateParameterString(parameters);
            // URL-encoding keeps the Base64 text usable inside a URL.
            return Base64.EncodeString($"{pageName}|{pageParameters}").UrlEncode();
        }
    }
}
