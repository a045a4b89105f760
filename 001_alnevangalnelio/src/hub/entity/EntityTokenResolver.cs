/*
 * Replaces attribute tokens in text with formatted values from an EntityData. Tokens are written
 * as {Name} or [Attribute(Name)]; each match is formatted by an AttributeFormatter and recorded in
 * a caller-supplied dictionary under both the full token text and the bare name. After that pass,
 * parameterized Date tokens whose source is attribute are resolved against the entity. The public
 * ReplaceTokens repeats the whole pass a bounded number of times, so values that themselves
 * contain tokens get expanded.
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.token;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace alnevan.galnelio.hub.entity
{
    public class EntityTokenResolver
    {
        #region Fields
        /// <summary>
        /// Matches replacement tokens in the format of '{AttributeName}' or '[Attribute(AttributeName)]'
        /// </summary>
        private const string TokenRegex = @"\{(?<a>.*?)\}|\[Attribute\((?<a>.*?)\)\]";

        private AttributeFormatter _attributeFormatter;
        #endregion

        #region Public methods

        public EntityTokenResolver()
        {
            _attributeFormatter = new AttributeFormatter(false);
        }

        public EntityTokenResolver(IConversionProvider conversionProvider)
        {
            _attributeFormatter = new AttributeFormatter(null, conversionProvider);
        }

        /// <summary>
        /// Returns token names in order of appearance and keeps duplicates. Empty or
        /// whitespace-only names, as in "{}", are skipped, and null or empty text gives an empty
        /// list.
        /// </summary>
        public static List<string> EnumerateTokens(string text)
        {
            var retval = new List<string>();

            if (!string.IsNullOrEmpty(text))
            {
                foreach (Match m in Regex.Matches(text, TokenRegex))
                {
                    var token = m.Groups["a"].Value;
                    if (!string.IsNullOrWhiteSpace(token))
                    {
                        retval.Add(token);
                    }
                }
            }

            return retval;
        }

        public string ReplaceTokens(string text, EntityData entityData)
        {
            var resolvedTokenValues = new Dictionary<string, TokenValue>();

            // The values collected here are discarded; use the overload below to read them.
            return this.ReplaceTokens(text, entityData, resolvedTokenValues);
        }

        /// <summary>
        /// Takes all the attribute tokens and replaces them
        /// with the specified attribute of the given entityData.
        /// </summary>
        public string ReplaceTokens(string text, EntityData entityData, Dictionary<string, TokenValue> resolvedTokenValues)
        {

            if (entityData == null || string.IsNullOrEmpty(text))
            {
                return text;
            }

            int replaceCount = 0;
            int maxCount = 5;

            // The first pass always runs. Extra passes run only while the text still changes and
            // still contains "{", at most five of them: replaceCount goes 0 to 4 through the
            // check, so there are six passes in all. A value that leaves only [Attribute(...)]
            // tokens does not trigger another pass.
            var s = replaceTokens(text, entityData, resolvedTokenValues);

            while (s != text && s.Contains("{") && replaceCount++ < maxCount)
            {
                text = s;
                s = replaceTokens(text, entityData, resolvedTokenValues);
            }


            return s;
        }

        private string replaceTokens(string text, EntityData entityData, Dictionary<string, TokenValue> resolvedTokenValues)
        {
            if (text == null || entityData == null)
            {
                return text;
            }

            // Each matched token is replaced by AttributeToString of the named attribute, and
            // the value is also recorded in resolvedTokenValues.
            string retval = Regex.Replace(text, TokenRegex,
                m =>
                {
                    string attName = m.Groups["a"].Value;
                    var tokenValue = _attributeFormatter.AttributeToString(entityData, attName, false);
                    var v = TokenValueString.Create(tokenValue);
                    // Stored under both the full match, for example "{Name}", and the bare name,
                    // so callers can look up either form.
                    resolvedTokenValues[m.Groups[0].Value] = v;
                    resolvedTokenValues[attName] = v;
                    return tokenValue;
                });

            // Parameterized token handling
            retval = TokenHelper.ParameterizedReplace(retval,
                token =>
                {
                    // The token name must be exactly "Date", while the source value is compared
                    // without regard to case.
                    if (token.Name.Equals("Date") &&
                        token.Parameters.ContainsKey("source") &&
                        string.Compare(token.Parameters["source"], "attribute", ignoreCase: true) == 0)
                    {
                        var attr = token.Parameters.ContainsKey("path") ? token.Parameters["path"] : string.Empty;

                        // check if we have an attribute
                        if (!string.IsNullOrEmpty(attr) && entityData.HasAttribute(attr))
                        {
                            resolvedTokenValues[token.SourceToken] = TokenValueDate.Create(entityData.DateTime(attr));
                            // The date is read through DateTime(attr) and formatted by the same
                            // formatter that handles the brace tokens.
                            return _attributeFormatter.DateToString(entityData.DateTime(attr));
                        }
                    }
                    // Null is returned for every token this handler does not resolve.
                    return null;
                });

            return retval;
        }
        #endregion
    }
}
