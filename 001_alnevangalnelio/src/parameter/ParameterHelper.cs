/*
 * Converts between parameter collections and the flat "name=value;name=value" text form. It also
 * offers a variadic builder that pairs up alternating names and values. Parsing goes through
 * SetParameterValue, so when a name repeats, its last value wins.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace alnevan.galnelio.parameter
{
    public static class ParameterHelper
    {
        public static ParameterCollection CreateParameters(string parameters)
        {
            ParameterCollection collection = new ParameterCollection();
            if (!string.IsNullOrEmpty(parameters))
            {
                // Empty pieces, such as those from doubled or trailing semicolons, are skipped.
                // There is no escaping, so a value that contains ';' is split apart.
                string[] pieces = parameters.Split(';');
                foreach (string piece in pieces)
                {
                    if (string.IsNullOrEmpty(piece))
                    {
                        continue;
                    }

                    int index = piece.IndexOf('=');
                    string name = piece;
                    string value = string.Empty;
                    // Only the first '=' splits, so "a=b=c" gives name a and value "b=c". A piece
                    // with no '=', or with '=' at position 0, becomes a name with an empty value;
                    // for example "=x" is stored under the name "=x".
                    if (index > 0)
                    {
                        name = piece.Substring(0, index);
                        value = piece.Substring(index + 1);
                    }

                    collection.SetParameterValue(name, value);
                }
            }
            return collection;
        }

        public static ParameterCollection CreateParameters(params string[] parameters)
        {
            ParameterCollection collection = new ParameterCollection();
            // Arguments are read in pairs: ("a","1","b") gives a=1 and b=b, because a name with no
            // following value, or with a null value, uses the name as its value. An empty or null
            // name is skipped together with its value slot.
            for (int i = 0; i < parameters.Length; i += 2)
            {
                string key = parameters[i] ?? string.Empty;
                string value = key;
                if (!string.IsNullOrEmpty(key))
                {
                    if (i < (parameters.Length - 1) &&
                        parameters[i + 1] != null)
                    {
                        value = parameters[i + 1];
                    }
                    collection.SetParameterValue(key, value);
                }
            }
            return collection;
        }

        public static string CreateParameterString(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var parameter in parameters)
            {
                if (sb.Length > 0)
                {
                    sb.Append(";");
                }
                // Writes the same form that CreateParameters(string) parses, without escaping.
                sb.AppendFormat("{0}={1}", parameter.Key, parameter.Value);
            }

            return sb.ToString();
        }

        public static string CreateParameterString(ParameterCollection parameters)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Parameter parameter in parameters)
            {
                if (sb.Length > 0)
                {
                    sb.Append(";");
                }
                sb.AppendFormat("{0}={1}", parameter.Name, parameter.Value);
            }

            return sb.ToString();
        }
    }
}
