/*
 * Fills a route template with named values and appends query parameters to produce a relative URL.
 * Callers add route values, which are URL-encoded when given as strings, and option values, then
 * call ToRouteUrl. ToRouteUrl strips type constraints, substitutes placeholders, turns brace
 * segments holding '=' or '?' into query pairs, and appends the options.
 */
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// This class provide a way to construct a query url encoded string
    /// while hiding the string manipulation.
    /// </summary>
    /// <example>
    /// kpiRoute route = new kpiRoute("api/activity/FetchElementList/{DomainKey}")
    /// route.AddRouteValue("DomainKey", domainKey) 
    /// route.AddOptionValue("activityType", "snap");
    /// route.AddOptionValue("activityState", "open");
    /// route.AddOptionValue("edms", "{DomainKey(1),WorkflowState(2)}");
    /// route.AddOptionValue("dates", "{DateCell(5)}");
    /// route.AddOptionValue("pageSize", pageSize.ToString());
    /// route.AddOptionValue("pageIndex", pageIndex.ToString());
    /// return route.ToQueryString();
    /// {projectDomainKey (key of the project)}Api/Element/FetchElementList/{packageId or interfaceKey or packageDomainKey}?activityType={activityType}&editStatus={editStatus}&elementCellState={elementCellState}&Edms={pageSize}&pageIndex={pageIndex}&pageSize={pageSize}&userKey={userKey}
    /// </example>
    public class kpiRoute
    {
        /// <summary>
        /// The template is never altered, so ToRouteUrl gives the same output when called
        /// repeatedly with the same values.
        /// </summary>
        private string _route;

        /// <summary>
        /// Maps a placeholder name to its text value; assignment by key means a later add for the
        /// same key replaces the earlier one.
        /// </summary>
        private Dictionary<string, string> _routeValues;

        /// <summary>
        /// Extra query pairs, appended after the pairs that come from the route, without any
        /// encoding.
        /// </summary>
        private Dictionary<string, string> _optionValues;

        public kpiRoute(string route)
        {
            _route = route;
            _routeValues = new Dictionary<string, string>();
            _optionValues = new Dictionary<string, string>();
        }

        public void AddRouteValue(string key, string value)
        {            
            // A null string becomes an empty value, so its placeholder is replaced by nothing.
            var encodedValue = (value ?? "").UrlEncode();
            _routeValues[key] = encodedValue;
        }

        public void AddRouteValue(string key, long? value)
        {
            _routeValues[key] = value.HasValue ? value.Value.ToString() : "";
        }

        public void AddRouteValue(string key, bool? value)
        {
            // bool.ToString gives "True", which is lowered here to "true"; a null bool gives an
            // empty value.
            _routeValues[key] = value.HasValue ? value.Value.ToString().ToLower() : "";
        }

        public void AddOptionValue(string key, string value)
        {
            _optionValues[key] = value;
        }

        public string ToRouteUrl()
        {
            // Drops a ':' constraint from a placeholder but keeps a trailing '?', so "{id:long}"
            // becomes "{id}" and "{id:int?}" becomes "{id?}".
            StringBuilder sb = new StringBuilder(Regex.Replace(_route, @"({[^{]*)(:.[^?]*?)(\?*})", "$1$3"));

            foreach (var routeValue in _routeValues)
            {
                // Only exact "{key}" placeholders match, so optional "{key?}" segments survive for
                // the query pass below.
                sb.Replace("{" + routeValue.Key + "}", routeValue.Value);
            }

            var baseUri = sb.ToString();
            var appendOperator = false;
            // The first '=' or '?' left after substitution marks where the query-style segments
            // start; everything from the last '/' before it is rewritten.
            var queryIndex = baseUri.IndexOfAny("=?".ToCharArray());

            if (queryIndex > 0)
            {
                var lastIndexOfslash = baseUri.Substring(0, queryIndex).LastIndexOf("/");
                sb = new StringBuilder(baseUri.Substring(0, lastIndexOfslash));
                var parameteredUri = baseUri.Substring(lastIndexOfslash + 1);
                string[] paramPairs = parameteredUri.Split('/');

                foreach (var param in paramPairs)
                {
                    // Each segment must be wrapped in braces: the first and last characters are
                    // cut off and the rest is split on '=' or '?'.
                    string[] pair = param.Substring(1, param.Length - 2).Split('=', '?');

                    var lhs = pair[0];
                    string rhs;
                    // "{Page?}" takes Page's route value and is dropped when none was added;
                    // "{Filter=f}" takes the value registered for f, else the literal f. Template
                    // "api/items/{Filter=f}/{Page?}" with Page=2 yields
                    // "api/items?Filter=f&Page=2".
                    if (param.Contains("?"))
                    {
                        var key = pair[0];
                        _routeValues.TryGetValue(key, out rhs);
                    }
                    else
                    {
                        var key = pair[1];
                        rhs = _routeValues.ContainsKey(key) ? _routeValues[key] : key;
                    }

                    if (rhs != null)
                    {
                        // The first pair appended gets '?' and every later one '&'; the flag
                        // carries over into the option loop.
                        if (appendOperator)
                        {
                            sb.Append("&");
                        }
                        else
                        {
                            sb.Append("?");
                            appendOperator = true;
                        }
                        sb.Append(lhs + "=" + rhs);
                    }
                }
            }

            if (_optionValues.Count > 0)
            {
                foreach (var optionValue in _optionValues)
                {
                    if (appendOperator)
                    {
                        sb.Append("&");
                    }
                    else
                    {
                        sb.Append("?");
                        appendOperator = true;
                    }

                    // Option values are added as given, in the dictionary's enumeration order.
                    sb.Append(optionValue.Key + "=" + optionValue.Value);
                }
            }

            return sb.ToString();
        }
    }
}
