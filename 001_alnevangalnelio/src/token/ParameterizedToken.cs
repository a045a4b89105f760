using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.token
{
    /// <summary>
    /// A token found in a text, split into its property name and parameters: "[Date(source=attribute,path=Due)]"
    /// gives the name "Date" and the parameters source and path. A propertied token "@[...]" carries
    /// its properties instead.
    /// </summary>
    public class ParameterizedToken
    {
        public ParameterizedToken(string name, string source, int tokenStart, int tokenEnd, string sourceToken, PropertyCollection controlledProperties)
            : this(name, new Dictionary<string, string>(), string.Empty, source, tokenStart, tokenEnd, sourceToken)
        {
            ControlledProperties = controlledProperties;
        }

        public ParameterizedToken(string name, Dictionary<string, string> parameters, string invalidTokenExpression, string source, int tokenStart, int tokenEnd, string sourceToken)
        {
            Name = name;
            Parameters = parameters ?? new Dictionary<string, string>();
            InvalidTokenExpression = invalidTokenExpression;
            Source = source;
            TokenStart = tokenStart;
            TokenEnd = tokenEnd;
            SourceToken = sourceToken;
        }

        /// <summary>The property name: the token text before its parameter list.</summary>
        public string Name { get; }

        /// <summary>The parameters by lower-case key.</summary>
        public Dictionary<string, string> Parameters { get; }

        /// <summary>The parameter text where it gave no parameters; empty otherwise.</summary>
        public string InvalidTokenExpression { get; }

        /// <summary>The text the token was found in, and the token's place in it.</summary>
        public string Source { get; }

        public int TokenStart { get; }

        public int TokenEnd { get; }

        /// <summary>The token as written in the source, with its brackets.</summary>
        public string SourceToken { get; }

        public PropertyCollection ControlledProperties { get; }

        public bool IsPropertied => ControlledProperties != null;

        /// <summary>The token's text inside its brackets: "[Name]", "{Name}" and "@[...]" lose them.</summary>
        public string Token
        {
            get
            {
                var token = SourceToken ?? string.Empty;
                if (token.StartsWith("@[") && token.EndsWith("]"))
                {
                    return token.Substring(2, token.Length - 3);
                }
                if (token.Length >= 2 && ((token.StartsWith("[") && token.EndsWith("]")) || (token.StartsWith("{") && token.EndsWith("}"))))
                {
                    return token.Substring(1, token.Length - 2);
                }
                return token;
            }
        }
    }
}
