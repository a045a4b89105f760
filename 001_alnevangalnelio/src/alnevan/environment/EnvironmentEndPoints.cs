using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.environment;

namespace alnevan.environment
{
    public class EnvironmentEndPoints
    {
        /// <summary>
        /// Default domain for derived hosts and for the PRODUCTION eventing host. The fixed
        /// PRODUCTION, FN1 and PRODIL2.DEVX service and launch URLs are constants and ignore
        /// changes to it.
        /// </summary>
        private static string _serviceDomain = "cloudsuite.example";
        public static string ServiceDomain
        {
            get { return _serviceDomain; }
            set { _serviceDomain = value; }
        }

        /// <summary>
        /// Each network endpoint stays null until its setter runs, and it is consulted only for the
        /// LOCAL environment.
        /// </summary>
        private static string _networkInvitationEndPoint;
        private static string _networkLaunchEndPoint;
        private static string _networkServiceEndPoint;

        #region Service URL
        private const string PROD_SERVICE_URL = "https://service.cloudsuite.example";
        private const string FN_SERVICE_URL = "https://service.cloudsuitefn.example";
        private const string DEVPRODIL2_SERVICE_URL = "https://prodil2servicedevx.cloudsuite.example";

        #region Service URL web services
        private const string PROD_NET_SERVICE_URL = "https://service2.cloudsuite.example";
        private const string FN_NET_SERVICE_URL = "https://service2.cloudsuitefn.example";
        private const string DEVPRODIL2_NET_SERVICE_URL = "https://prodil2service2devx.cloudsuite.example";
        #endregion

        /// <summary>
        /// A non-empty override wins over every environment name in ServiceUrl or ServiceUrlNet;
        /// null or empty restores lookup by name.
        /// </summary>
        public static string _serviceOverride;
        public static string _serviceNetOverride;
        #endregion Service URL

        /// <summary>
        /// Matching is case-insensitive and covers only three names, so CA2, UK1 and other members
        /// of NamedEnvironments.ProductionEnvironments return false here.
        /// </summary>
        public static bool IsProductionEnvironment(string environment)
        {
            return string.Equals(environment, "PRODUCTION", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(environment, "FN1", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(environment, "CA1", StringComparison.OrdinalIgnoreCase);
        }

        #region Network Overrides

        public const string LOCAL_LAUNCH_PORT = "3820";
        public const string LOCAL_SERVICE_PORT = "3821";
        public const string LOCAL_NETSERVICE_PORT = "4821";
        public const string LOCAL_EVENTING_PORT = "3824";
        public const string LOCAL_INVITATION_PORT = "3825";
        public const string LOCAL_ANALYTICS_PORT = "3826";

        public static void SetNetworkInvitationEndPoint(string ip, string port = LOCAL_INVITATION_PORT)
        {
            _networkInvitationEndPoint = string.Format("http://{0}:{1}", ip, port);
        }

        public static void SetNetworkLaunchEndPoint(string ip, string port = LOCAL_LAUNCH_PORT)
        {
            _networkLaunchEndPoint = string.Format("http://{0}:{1}", ip, port);
        }

        public static void SetNetworkServiceEndPoint(string ip, string port = LOCAL_SERVICE_PORT)
        {
            _networkServiceEndPoint = string.Format("http://{0}:{1}", ip, port);
        }
        #endregion Network Overrides

        #region EULA

        public static string PrintEula(string environment, string cultureCode)
        {
            var url = $"{LaunchUrl(environment)}/Account/PrintEula";

            if (!string.IsNullOrEmpty(cultureCode))
            {
                url += $"?cc={cultureCode}";
            }
            return url;
        }
        #endregion EULA

        public static string ForgotPasswordUrl(string environment)
        {
            return $"{LaunchUrl(environment)}/Web/ForgotPassword";
        }

        public static string EventingUrl(string environment)
        {
            if (string.Equals(environment, "PRODUCTION", StringComparison.OrdinalIgnoreCase))
            {
                return $"https://eventing.{ServiceDomain}";
            }

            if (string.Equals(environment, "FN1", StringComparison.OrdinalIgnoreCase))
            {
                return "https://eventing.cloudsuitefn.example";
            }

            if (string.Equals(environment, "LOCAL", StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(_networkServiceEndPoint))
                {
                    return _networkServiceEndPoint;
                }

                return $"http://localhost:{LOCAL_EVENTING_PORT}";
            }

            if (environment.Contains("."))
            {
                var parts = environment.Split('.');

                return $"https://{parts[0].ToLower()}eventing.{parts[1].ToLower()}.{ServiceDomain}";
            }

            return $"https://{environment.ToLower()}eventing.{ServiceDomain}";
        }

        public static string SetServiceOverride(string serviceOverride)
        {
            _serviceOverride = serviceOverride;

            switch ((serviceOverride ?? "").ToLower())
            {
                case PROD_SERVICE_URL:
                    return "PRODUCTION";
                case FN_SERVICE_URL:
                    return "FN1";
                default:
                    return "";
            }
        }

        public static string ServiceUrl(string environment)
        {
            if (!string.IsNullOrEmpty(_serviceOverride))
            {
                return _serviceOverride;
            }

            if (string.Equals(environment, "PRODUCTION", StringComparison.OrdinalIgnoreCase))
            {
                return PROD_SERVICE_URL;
            }

            if (string.Equals(environment, "FN1", StringComparison.OrdinalIgnoreCase))
            {
                return FN_SERVICE_URL;
            }

            if (string.Equals(environment, "PRODIL2.DEVX", StringComparison.OrdinalIgnoreCase))
            {
                return DEVPRODIL2_SERVICE_URL;
            }

            if (string.Equals(environment, "LOCAL", StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(_networkServiceEndPoint))
                {
                    return _networkServiceEndPoint;
                }

                return string.Format("http://localhost:{0}", LOCAL_SERVICE_PORT);
            }

            if (environment.Contains("."))
            {
                var parts = environment.Split('.');

                return string.Format("https://{0}service.{1}.{2}", parts[0].ToLower(), parts[1].ToLower(), ServiceDomain);
            }

            return string.Format("https://{0}service.{1}", environment.ToLower(), ServiceDomain);
        }

        public static string SetServiceNetOverride(string serviceNetOverride)
        {
            _serviceNetOverride = serviceNetOverride;

            switch ((serviceNetOverride ?? "").ToLower())
            {
                case PROD_NET_SERVICE_URL:
                    return "PRODUCTION";
                case FN_NET_SERVICE_URL:
                    return "FN1";
                default:
                    return "";
            }
        }

        public static string ServiceUrlNet(string environment)
        {
            if (!string.IsNullOrEmpty(_serviceNetOverride))
            {
                return _serviceNetOverride;
            }

            if (string.Equals(environment, "PRODUCTION", StringComparison.OrdinalIgnoreCase))
            {
                return PROD_NET_SERVICE_URL;
            }

            if (string.Equals(environment, "FN1", StringComparison.OrdinalIgnoreCase))
            {
                return FN_NET_SERVICE_URL;
            }

            if (string.Equals(environment, "PRODIL2.DEVX", StringComparison.OrdinalIgnoreCase))
            {
                return DEVPRODIL2_NET_SERVICE_URL;
            }

            // LOCAL always uses port 4821 here, and the address from SetNetworkServiceEndPoint is
            // not consulted.
            if (string.Equals(environment, "LOCAL", StringComparison.OrdinalIgnoreCase))
            {
                return "http://localhost:4821";
            }

            if (environment.Contains("."))
            {
                var parts = environment.Split('.');

                return string.Format("https://{0}service.net.{1}.{2}", parts[0].ToLower(), parts[1].ToLower(), ServiceDomain);
            }

            return string.Format("https://{0}service.net.{1}", environment.ToLower(), ServiceDomain);
        }
        

        public static string MessageActionUrl(string environment)
        {
            return string.Format("{0}/MessageAction", LaunchUrl(environment));
        }

        public static string LaunchUrl(string environment)
        {
            if (string.Equals(environment, "PRODUCTION", StringComparison.OrdinalIgnoreCase))
            {
                return "https://launch.cloudsuite.example";
            }

            if (string.Equals(environment, "FN1", StringComparison.OrdinalIgnoreCase))
            {
                return "https://launch.cloudsuitefn.example";
            }

            if (string.Equals(environment, "LOCAL", StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(_networkLaunchEndPoint))
                {
                    return _networkLaunchEndPoint;
                }

                return string.Format("http://localhost:{0}", LOCAL_LAUNCH_PORT);
            }

            if (environment.Contains("."))
            {
                var parts = environment.Split('.');

                return string.Format("https://{0}launch.{1}.{2}", parts[0].ToLower(), parts[1].ToLower(), ServiceDomain);
            }

            return string.Format("https://{0}launch.{1}", environment.ToLower(), ServiceDomain);
        }

        public static string InvitationUrl(string environment)
        {
            if (string.Equals(environment, "PRODUCTION", StringComparison.OrdinalIgnoreCase))
            {
                return "https://launch.cloudsuite.example/invitation/";
            }

            if (string.Equals(environment, "FN1", StringComparison.OrdinalIgnoreCase))
            {
                return "https://launch.cloudsuitefn.example/invitation/";
            }

            if (string.Equals(environment, "LOCAL", StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(_networkInvitationEndPoint))
                {
                    return _networkInvitationEndPoint;
                }

                return string.Format("http://localhost:{0}/", LOCAL_INVITATION_PORT);
            }

            if (environment.Contains("."))
            {
                var parts = environment.Split('.');

                return string.Format("https://{0}launch.{1}.{2}/invitation/", parts[0].ToLower(), parts[1].ToLower(), ServiceDomain);
            }

            return string.Format("https://{0}launch.{1}/invitation/", environment.ToLower(), ServiceDomain);
        }

        /// <summary>
        /// Builds {launch}/{segment}/{link}, where the segment comes from ToUrlPathPart on the link
        /// type and the link is appended unescaped; the page, file and folder helpers below only
        /// choose linkType.
        /// </summary>
        public static string LinkURL(
            string environment,
            string link,
            LinkType linkType = LinkType.Document)
        {
            return $"{LaunchUrl(environment)}/{linkType.ToUrlPathPart()}/{link}";
        }

        public static string PageLinkURL(string environment, string link)
        {
            return LinkURL(environment, link, LinkType.Page);
        }

        public static string FileURL(string environment, string link)
        {
            return LinkURL(environment, link, LinkType.File);
        }

        public static string FolderURL(string environment, string link)
        {
            return LinkURL(environment, link, LinkType.Folder);
        }

        /// <summary>
        /// Both update URLs hang off the launch URL, at /Host/GetVersionInfo and /Host/GetVersion.
        /// </summary>
        public static string HasUpdateUrl(string environment)
        {
            return string.Format("{0}/Host/GetVersionInfo", LaunchUrl(environment));
        }

        public static string HostBinaryUrl(string environment)
        {
            return string.Format("{0}/Host/GetVersion", LaunchUrl(environment));
        }

        /// <summary>
        /// Decides whether a link may be opened for an environment. An environment listed in a silo
        /// accepts only links under the launch URL of some environment in that same silo. Any other
        /// environment accepts every link that does not start with a silo environment's launch URL.
        /// </summary>
        public static bool ValidateAlnevanLaunchUrl(string environment, string link)
        {
            // For problem URLs that existed already
            foreach (var kg in NamedEnvironments.EnvironmentSilos)
            {
                // Names match case-insensitively, and the first silo containing the environment
                // decides the result; later silos are not examined.
                if (kg.Any(o => string.Equals(environment, o, StringComparison.OrdinalIgnoreCase)))
                {

                    bool processed = false;
                    foreach (var envName in kg)
                    {
                        string launchUrl = LaunchUrl(envName);

                        if (link.StartsWith(launchUrl, StringComparison.OrdinalIgnoreCase) &&
                            (link.Length == launchUrl.Length || "/?#".IndexOf(link[launchUrl.Length]) >= 0))
                        {
                            processed = true;
                        }
                    }

                    return processed;
                }
            }

            // Make sure not to reach URLs from other environments due to shared DNS
            var links = NamedEnvironments.EnvironmentSilos.SelectMany(o => o).ToList();
            foreach (string envName in links)
            {
                string launchUrl = LaunchUrl(envName);

                if (link.StartsWith(launchUrl, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        #region InEnvironmentId

        /// <summary>
        /// The three fixed names match exactly and case-sensitively, so lowercase "production"
        /// takes the encoded branch. Every other name gets a constant prefix plus a last group
        /// derived from the name, and a null name throws at ToUpper.
        /// </summary>
        public static string EmailInEnvironmentId(string environment)
        {
            switch (environment)
            {
                case NamedEnvironments.PRODUCTION:
                    return "BBE8A299-FB48-42B7-98FD-10B359AC8D6C";
                case NamedEnvironments.CA1:
                    return "D9F813C7-A195-4C6A-9CD1-11702F019884";
                case NamedEnvironments.FN1:
                    return "C789C296-2ADE-4CAD-9EDC-A8B7E431AAD1";
                default:
                    StringBuilder sb = new StringBuilder(); //holds our string environment value as Binary
                    string enUp = environment.ToUpper(); //always translate characters to capital letters

                    //loop through each character in environment
                    foreach (char c in enUp)
                    {
                        char voidCheck = c;
                        byte bin = 0;  //holds our encoded binary value

                        // Each upper-cased character becomes one code: A–Z give 0–25, 0–9 give
                        // 30–39, and anything else stays 0. Codes are written in at least five
                        // bits, so 30 and 31 take five bits while 32–39, the digits 2–9, take six.
                        if (voidCheck < 'A' || voidCheck > 'Z') //If not a capital letter
                        {
                            if (voidCheck >= '0' && voidCheck <= '9') //for numbers
                            {
                                bin = (byte)(voidCheck - 48 + 30);       //For numbers, the index starts at 30.
                            }
                        }
                        else
                        {
                            bin = (byte)(voidCheck - 65);
                        }

                        //Convert to binary to the length of 5
                        var str = Convert.ToString(bin, 2).PadLeft(5, '0');

                        sb.Append(str); //append to our Binary String
                    }

                    //pad the binary string to its nearest multiple of 4
                    var numChars = sb.Length % 4;
                    // Zeros go at the front until the bit count is a multiple of four; 17 bits,
                    // for example, gain three.
                    if (numChars > 0)
                    {
                        sb.Insert(0, "".PadLeft(4 - numChars, '0'));
                    }

                    // The bits are fixed at 48, which is twelve hex digits, the length of a GUID's
                    // last group. Short strings get leading zeros, and long ones keep their
                    // rightmost 48 bits, so only a long name's last characters count.
                    string guidSubStr = sb.ToString();

                    //GUID must be a 48char substring
                    if (guidSubStr.Length < 48)
                    {
                        guidSubStr = guidSubStr.PadLeft(48, '0');
                    }
                    else if (guidSubStr.Length > 48)
                    {
                        guidSubStr = guidSubStr.Substring(guidSubStr.Length - 48);
                    }

                    // Break the binary string into 4 character strings
                    StringBuilder hexStr = new StringBuilder();
                    StringBuilder charHolder = new StringBuilder("0000");

                    // Each run of four bits is copied into charHolder and mapped to one hex digit;
                    // the string holds only 0 and 1, so every run has a case.
                    for (var i = 0; i < guidSubStr.Length; i = i + 4)
                    {
                        for (var j = i; j < i + 4; j++)
                        {
                            charHolder[j % 4] = guidSubStr[j];
                        }

                        //assign letter hexadecimal representation of the binary value
                        string temp = charHolder.ToString();

                        switch (temp)
                        {
                            case "0000":
                                hexStr.Append('0');
                                break;
                            case "0001":
                                hexStr.Append('1');
                                break;
                            case "0010":
                                hexStr.Append('2');
                                break;
                            case "0011":
                                hexStr.Append('3');
                                break;
                            case "0100":
                                hexStr.Append('4');
                                break;
                            case "0101":
                                hexStr.Append('5');
                                break;
                            case "0110":
                                hexStr.Append('6');
                                break;
                            case "0111":
                                hexStr.Append('7');
                                break;
                            case "1000":
                                hexStr.Append('8');
                                break;
                            case "1001":
                                hexStr.Append('9');
                                break;
                            case "1010":
                                hexStr.Append('A');
                                break;
                            case "1011":
                                hexStr.Append('B');
                                break;
                            case "1100":
                                hexStr.Append('C');
                                break;
                            case "1101":
                                hexStr.Append('D');
                                break;
                            case "1110":
                                hexStr.Append('E');
                                break;
                            case "1111":
                                hexStr.Append('F');
                                break;
                            default:
                                break;
                        }
                    }

                    // Worked example for NA4: N gives 01101, A gives 00000, and 4 gives 34, which
                    // is 100010. The sixteen bits 0110100000100010, padded to 48, become
                    // 000000006822, and the result is F66E0D03-D035-4109-9413-000000006822.
                    return $"F66E0D03-D035-4109-9413-{hexStr}";
            }
        }

        #endregion

        /// <summary>
        /// Get Public Api Desktop Url based on environment, controller and action names. 
        /// Optionally append query params by adding name/value pairs into a dictionary
        /// ** Returns a url even if api is not found - the api url has not been validated **
        /// Example: BackendPublicApiUrl("PRODUCTION", "portfolio", "EpePortfolios");
        /// valid url: https://launch.cloudsuite.example/backend/api/portfolio/EpePortfolios
        /// </summary>
        public static string BackendPublicApiUrl(
            string environment,
            string controller,
            string action,
            Dictionary<string, string> queryParams = null)
        {
            var urlBuilder = new StringBuilder();

            urlBuilder.Append(LaunchUrl(environment));
            urlBuilder.Append($"/backend/api/{controller}/{action}");

            // Pairs are joined as key=value with & and are not URL-encoded, so {"id": "5", "top":
            // "10"} appends ?id=5&top=10. A null or empty dictionary adds no question mark.
            if (queryParams != null && queryParams.Any())
            {
                var formattedQueryParamArray =
                    queryParams.Select(kv => kv.Key + "=" + kv.Value);
                var stringOfParams = string.Join("&", formattedQueryParamArray);
                urlBuilder.Append('?');
                urlBuilder.Append(stringOfParams);
            }

            return urlBuilder.ToString();
        }
    }
}
