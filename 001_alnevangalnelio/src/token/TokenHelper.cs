using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.culture;

namespace alnevan.galnelio.token
{
    /// <summary>
    /// Provides an extensible token replacement implementation to replace all of the tokens found in a string instance.
    /// </summary>
    public class TokenHelper
    {
        #region Constants

        /// <summary>
        /// The escape char value.
        /// </summary>
        const char _escapeChar = '\\';

        /// <summary>
        /// <para>
        /// The representation of the single backslash character that is used to escape the start and end tokens of a token
        /// definition. In other words, if a bracket or brace token character is to be used in a replacement value or key and
        /// you do not want it to be used to evaluate the replacement, you will provide an escape backslash character as a
        /// prefix to it.
        /// </para>
        /// <para>
        /// Example:
        /// </para>
        /// <para>
        /// Given the media core token: [media.1.content.brace].
        /// </para>
        /// <para>
        /// If we passed “This is the \[legacy token\].” to TokenHelper.Replace, the two backslashes will be removed and the
        /// start and end tokens will not be evaluated as part of the token replacement process, so the resulting message would
        /// be “This is the [legacy token].” The alternative is if we allow start and end braces to be part of the replacement
        /// value or key, if we do not escape the start and end tokens we would receive “This is the [legacyToken}.”
        /// </para>
        /// <para>
        /// This value must be used in conjunction with the checkForEscapedChars parameter of the Replace method.
        /// </para>
        /// </summary>
        public const string EscapeString = "\\";

        /// <summary>
        /// The comma value.
        /// </summary>
        const char _comma = ',';

        /// <summary>
        /// The equal value.
        /// </summary>
        const char _equal = '=';

        /// <summary>
        /// The double quote value.
        /// </summary>
        const char _doubleQuote = '"';

        /// <summary>
        /// The unicode 201D double quote value. Also known as the right double quotation mark.
        /// </summary>
        const char _doubleQuoteUnicode = '”';

        /// <summary>
        /// The unicode 201C double quote value. Also known as the left double quotation mark.
        /// </summary>
        const char _doubleQuoteUnicodeLeft = '“';

        /// <summary>
        /// The unicode vt value.
        /// </summary>
        const char _vt = (char)0xb;

        /// <summary>
        /// The at sign value.
        /// </summary>
        const char _atSign = '@';

        /// <summary>
        /// The open parenthesis value.
        /// </summary>
        const char _openParen = '(';

        /// <summary>
        /// The close parenthesis value.
        /// </summary>
        const char _closeParen = ')';

        #endregion

        /// <summary>
        /// Normal replace token that has full replaceTokenHandler model passed in by the consumer and returned out from
        /// the TokenHelper as TokenStatus details (which was not there before). NOT FOR PARAMETERIZED TOKENIZATION.
        /// </summary>
        /// <param name="toReplace">The input string that has tokens as things to be replaced.</param>
        /// <param name="replaceTokenHandler">The replace token handler.</param>
        /// <param name="allowEmptyTokenValues">A value indicating whether empty replacements are accepted.</param>
        /// <param name="checkForEscapedChars">
        /// A value indicating whether we must to consider backslash (i.e. '\\') characters while parsing. If true, if a
        /// backslash character is encountered, the brace/bracket characters will be considered for evaluation.
        /// </param>
        /// <param name="removedEscapedCharsInResult">A value indicating whether all backslash characters should be removed from the result.</param>
        /// <param name="tokenReplacementDictionary">
        /// A dictionary that can hold the original token representation in the toReplace value, as well as the replacement value provided by the replaceTokenHandler.
        /// </param>
        /// <param name="allowLegacyTokens">A boolean value indicating whether or not legacy tokens will be allowed ({}).</param>
        /// <returns>A string that has been parsed and had all of its tokens replaced.</returns>
        public static string Replace(string toReplace, ReplaceTokenHandler replaceTokenHandler, bool allowEmptyTokenValues = false, bool checkForEscapedChars = false, bool removedEscapedCharsInResult = false, TokenReplacementDictionary tokenReplacementDictionary = null, bool allowLegacyTokens = false)
        {
            // Adapts the simple handler to the enhanced signature; the position and source
            // arguments are ignored and the status is always Unknown, so a value counts as
            // replaced only when it is non-empty, unless allowEmptyTokenValues is set.
            EnhancedReplaceTokenHandler thandler = (string token, string source, string sourceToken, int tokenStart, int tokenEnd, out TokenStatus tokenStatus) =>
            {
                tokenStatus = TokenStatus.Unknown;
                return replaceTokenHandler(token);
            };

            EnhancedReplaceTokenHandler ereplaceTokenHandler = new EnhancedReplaceTokenHandler(thandler);

            // Newline-to-break conversion is always off on this path.
            return Replace(toReplace, ereplaceTokenHandler, allowEmptyTokenValues, checkForEscapedChars, removedEscapedCharsInResult, tokenReplacementDictionary, false, allowLegacyTokens);
        }

        /// <summary>
        /// Normal parameterized replace token.
        /// </summary>
        /// <param name="toReplace">The input string that has tokens as things to be replaced.</param>
        /// <param name="parameterizedReplaceTokenHandler">The parameterized replace token handler.</param>
        /// <param name="allowEmptyTokenValues">A value indicating whether empty replacements are accepted.</param>
        /// <param name="checkForEscapedChars">
        /// A value indicating whether we must to consider backslash (i.e. '\\') characters while parsing. If true, if a
        /// backslash character is encountered, the brace/bracket characters will be considered for evaluation.
        /// </param>
        /// <param name="removedEscapedCharsInResult">A value indicating whether all backslash characters should be removed from the result.</param>
        /// <param name="tokenReplacementDictionary">
        /// A dictionary that can hold the original token representation in the toReplace value, as well as the replacement value provided by the parameterizedReplaceTokenHandler.
        /// </param>
        /// <param name="replaceNewLineWithHtmlBreak">
        /// A boolean value indicating whether or not the endlines (\n, \r) will be replaced with "br" in replacement values.
        /// </param>
        /// <param name="allowLegacyTokens">
        /// A boolean value indicating whether or not legacy tokens will be allowed ({}).
        /// </param>
        /// <returns>A string that has been parsed and had all of its tokens replaced.</returns>
        public static string ParameterizedReplace(
            string toReplace,
            ParameterizedReplaceTokenHandler parameterizedReplaceTokenHandler,
            bool allowEmptyTokenValues = false,
            bool checkForEscapedChars = false,
            bool removedEscapedCharsInResult = false,
            TokenReplacementDictionary tokenReplacementDictionary = null,
            bool replaceNewLineWithHtmlBreak = false,
            bool allowLegacyTokens = false)
        {
            // Each token is first split into a property name and parameters before the caller's
            // handler sees it; the status is always reported as Unknown.
            EnhancedReplaceTokenHandler thandler = (string token, string source, string sourceToken, int tokenStart, int tokenEnd, out TokenStatus tokenStatus) =>
            {
                ParameterizedToken parameterizedToken = GetParameterizedToken(token, source, sourceToken, tokenStart, tokenEnd);
                string result = parameterizedReplaceTokenHandler(parameterizedToken);
                tokenStatus = TokenStatus.Unknown;
                return result;
            };

            EnhancedReplaceTokenHandler ereplaceTokenHandler = new EnhancedReplaceTokenHandler(thandler);

            return Replace(toReplace, ereplaceTokenHandler, allowEmptyTokenValues, checkForEscapedChars, removedEscapedCharsInResult, tokenReplacementDictionary, replaceNewLineWithHtmlBreak, allowLegacyTokens);
        }

        /// <summary>
        /// Is this character a start token?
        /// </summary>
        /// <param name="candidate">The char to check.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool isStartToken(char candidate, bool allowLegacy, ref char startToken, ref char endToken)
        {
            // A '{' opens a token only when legacy tokens are allowed, and its closing character
            // is then '}' rather than ']'.
            if (candidate == '[' || (allowLegacy && candidate == '{'))
            {
                startToken = candidate;
                endToken = candidate == '[' ? ']' : '}';
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recognises "@[" as the opening of a propertied token; the start character becomes '@'
        /// and the end character is always ']'.
        /// </summary>
        private static bool isPropertiedStartToken(int characterIndex, StringBuilder data, ref char startToken, ref char endToken)
        {
            // Is there enough space past this character index for the @[] decoration characters?
            if (characterIndex < data.Length - 2)
            {
                // Get the character at this character index.
                char character = data[characterIndex];

                // Grab the next before checking, self-only instance.
                char nextCharacter = data[characterIndex + 1];

                // Is this the preceding decoration mark for new propertied tokens? Return true.
                if (character == _atSign && nextCharacter == '[')
                {
                    // Both branches of the end-token choice yield ']', so a propertied token
                    // always closes with a plain bracket.
                    startToken = character;
                    endToken = nextCharacter == '[' ? ']' : ']';
                    return true;
                }
            }

            return false;
        }

        public static string Replace(
            string source,
            EnhancedReplaceTokenHandler replaceTokenHandler,
            bool allowEmptyTokenValues = false,
            bool checkForEscapedChars = false,
            bool removedEscapedCharsInResult = false,
            TokenReplacementDictionary tokenReplacementDictionary = null,
            bool replaceNewLineWithHtmlBreak = false,
            bool allowLegacy = false)
        {
            // This will be set later on via hints when a character is declared the start or end token.
            char startToken = '[';
            // startToken and endToken are overwritten by isStartToken each time a token opens, so
            // '{' tokens close on '}'.
            char endToken = ']';
            char parametizedStart = '@';
            char parametizedEnd = ']';
            // While set, only the ']' branch for propertied tokens can close the match, and the
            // generic nesting check is skipped.
            bool isPropertied = false;

            // Nesting depth of the current token; a token is complete only when this falls back to
            // zero. For "[a[b]c]" it goes 1, 2, 1, 0, and the handler receives "a[b]c".
            int initialMatchCharacterCount = 0;

            StringBuilder toReplace = new StringBuilder(source);

            bool isMatching = false;
            int matchedCharacterIndex = 0;

            // Starts as a character that matches no escape or token character, so the first
            // character is never treated as escaped.
            char prevChar = (char)0xffff;

            // toReplaceCount is refreshed after every edit because replacements change the buffer
            // length while the loop is running.
            for (int toReplaceCount = toReplace.Length, characterIndex = 0; characterIndex < toReplaceCount; characterIndex++)
            {
                char currentCharacter = toReplace[characterIndex];

                // Newlines inside a token being matched are left alone, so a token's text still
                // reaches the handler unchanged.
                if (currentCharacter == '\n' && !isMatching && replaceNewLineWithHtmlBreak)
                {
                    int removeIndex = characterIndex;
                    int removeStep = 1;

                    // We're about to replace the newline due to desktop --> web formatting. If it was preceded by '\r', adjust the new and count insertion accordingly.
                    if (prevChar == '\r')
                    {
                        // A "\r\n" pair becomes a single "<br />". The index still points at the
                        // removed '\n', so scanning resumes inside the inserted tag, which
                        // contains no token characters.
                        removeIndex = characterIndex - 1;
                        removeStep = 2;
                    }

                    toReplace.Remove(removeIndex, removeStep);
                    toReplace.Insert(removeIndex, "<br />");

                    // Adjust the total char count -- the new insert might have changed things.
                    toReplaceCount = toReplace.Length;
                }

                // The conditional start character stack count being greater than zero implies we are properly matching a token in the passed in replacement value/key.
                if (!isPropertied && isMatching)
                {
                    // Only an end token without a preceding escapedChar is processed further while matching.
                    if (currentCharacter != endToken || isEscapeChar(checkForEscapedChars, prevChar))
                    {
                        // If we have the startToken we need to increment our tally -- we're exploring a new level of depth if a startToken has masqueraded as the endToken, likely recursive pattern.
                        if (currentCharacter == startToken && !isEscapeChar(checkForEscapedChars, prevChar))
                        {
                            // An unescaped start character inside an open token adds a level, so
                            // the matching end character will not close the outer token early.
                            initialMatchCharacterCount++;
                        }

                        prevChar = currentCharacter;
                        continue;
                    }
                }

                // The bracket test runs before the "@[" test, so in "@[x]" the '@' is checked
                // first and opens the propertied token before '[' can start a plain one.
                if (!isMatching && !isEscapeChar(checkForEscapedChars, prevChar) && isStartToken(currentCharacter, allowLegacy, ref startToken, ref endToken))
                {
                    isMatching = true;
                    matchedCharacterIndex = characterIndex;

                    // Always assume the end token is found when we're starting to match.
                    initialMatchCharacterCount++;
                }
                else if (isMatching && !isPropertied && currentCharacter == endToken)
                {
                    // Once we've fully matched the total number of end tokens (1 for each start token, assuming a regular pattern), we've fully matched our token, so process.
                    initialMatchCharacterCount--;

                    // Tokens that are left unclosed at the end of the input are never replaced and
                    // stay in the result as written.
                    if (initialMatchCharacterCount == 0)
                    {
                        // We're already charactering matching True on the next loop, so just unset the variable now instead of always waiting for the next iteration.
                        isMatching = false;

                        // We haven't replaced characterIndex yet so the string has the same length; we don't consider it because the substring range is both-inclusive.
                        int replacementRangeStart = characterIndex + 1;
                        // token excludes the outer brackets, while sourceToken keeps them; both
                        // are read before the buffer is modified.
                        string token = toReplace.ToString(matchedCharacterIndex + 1, characterIndex - matchedCharacterIndex - 1);
                        string sourceToken = toReplace.ToString(matchedCharacterIndex, characterIndex - matchedCharacterIndex + 1);

                        TokenStatus tokenStatus;
                        // Positions passed to the handler refer to the working buffer, which may
                        // already differ from the original source after earlier replacements.
                        string tokenValue = replaceTokenHandler(token, source, sourceToken, matchedCharacterIndex, replacementRangeStart, out tokenStatus);

                        // A null value always leaves the token as written. An empty value replaces
                        // the token only when it is marked valid, through allowEmptyTokenValues or
                        // an Exists status.
                        bool tokenHasValidValue = allowEmptyTokenValues || tokenStatus == TokenStatus.Exists;

                        if ((!tokenHasValidValue && !string.IsNullOrEmpty(tokenValue)) || (tokenHasValidValue && tokenValue != null))
                        {
                            // Grab a token key before we remove/modify the value in our replacement source -- the matched range will still exist because we haven't pulled it out yet.
                            if (tokenReplacementDictionary != null)
                            {
                                // The key is the whole bracketed token as written, so a repeated
                                // token overwrites the same entry.
                                string tokenKey = toReplace.ToString(matchedCharacterIndex, replacementRangeStart - matchedCharacterIndex);
                                tokenReplacementDictionary[tokenKey] = tokenValue;
                            }

                            // Pull out the token range, substituting it in with 'tokenValue'.
                            toReplace.Remove(matchedCharacterIndex, replacementRangeStart - matchedCharacterIndex);
                            // Inserted values are not scanned again; the index moves past them, so
                            // tokens inside a value are not expanded.
                            toReplace.Insert(matchedCharacterIndex, tokenValue);

                            // Recount as we've replaced characters and totally changed the string.
                            toReplaceCount = toReplace.Length;

                            // Adjust the index by the difference in the replacement token and the original token length, and an additional -2 characters to account for the front and back brace/bracket tokens.
                            int propertyAdjustment = (tokenValue.Length - token.Length) - 2;
                            // Moves the index to the last character of the inserted value.
                            // Example: "[ab]" at 0 replaced by "xyz": 3 + (3 - 2) - 2 = 2.
                            characterIndex += propertyAdjustment;
                        }
                    }
                }
                else if (!isMatching && !isPropertied && isPropertiedStartToken(characterIndex, toReplace, ref parametizedStart, ref parametizedEnd))
                {
                    // Only '@' followed by '[' counts here; a plain '[' already took the earlier
                    // branch.
                    isPropertied = true;
                    isMatching = true;
                    matchedCharacterIndex = characterIndex;

                    // Since this is propertized we can assume that we already have the first match: @[
                    initialMatchCharacterCount++;
                }
                else if (isMatching && isPropertied && currentCharacter == parametizedEnd)
                {
                    // Once we've fully matched the total number of end tokens (1 for each start token, assuming a regular pattern), we've fully matched our token, so process.
                    initialMatchCharacterCount--;

                    // Once we find the properly matching end token we know that we have a valid property tag, then do something with it here.
                    if (initialMatchCharacterCount == 0)
                    {
                        // We're already charactering matching True on the next loop, so just unset the variable now instead of always waiting for the next iteration.
                        isMatching = false;
                        // Propertied tokens do not track nesting, so the first ']' closes the
                        // token and any brackets inside it are not allowed.
                        isPropertied = false;

                        // We haven't replaced characterIndex yet so the string has the same length; we don't consider it because the substring range is both-inclusive.
                        int replacementRangeStart = characterIndex + 1;

                        // Tokens detected like @[token goes here] but minus the front mark @, and passed on as the current token we're inspecting.
                        string token = toReplace.ToString(matchedCharacterIndex + 2, characterIndex - matchedCharacterIndex - 2);
                        // The token handed on drops the leading "@[" and the trailing ']', keeping
                        // only the inner text.
                        string sourceToken = toReplace.ToString(matchedCharacterIndex, characterIndex - matchedCharacterIndex + 1);

                        TokenStatus tokenStatus;
                        string tokenValue = replaceTokenHandler(token, source, sourceToken, matchedCharacterIndex, replacementRangeStart, out tokenStatus);

                        bool tokenHasValidValue = allowEmptyTokenValues || tokenStatus == TokenStatus.Exists;

                        // Uses the same acceptance rule as plain tokens: null never replaces, and
                        // an empty value replaces only when marked valid.
                        if ((!tokenHasValidValue && !string.IsNullOrEmpty(tokenValue)) || (tokenHasValidValue && tokenValue != null))
                        {
                            // Grab a token key before we remove/modify the value in our replacement source -- the matched range will still exist because we haven't pulled it out yet.
                            if (tokenReplacementDictionary != null)
                            {
                                string tokenKey = toReplace.ToString(matchedCharacterIndex, replacementRangeStart - matchedCharacterIndex);
                                tokenReplacementDictionary[tokenKey] = tokenValue;
                            }

                            // Pull out the token range, substituting it in with 'tokenValue'.
                            toReplace.Remove(matchedCharacterIndex, replacementRangeStart - matchedCharacterIndex);
                            toReplace.Insert(matchedCharacterIndex, tokenValue);

                            // Recount as we've replaced characters and totally changed the string.
                            toReplaceCount = toReplace.Length;

                            // Adjust the index by the difference in the replacement token and the original token length, and an additional -3 characters to account for the front @[ and the back bracket tokens.
                            int propertyAdjustment = (tokenValue.Length - token.Length) - 3;
                            // Subtracts 3 to cover "@[" and "]". Example: "@[ab]" replaced by
                            // "xyz": 4 + (3 - 2) - 3 = 2.
                            characterIndex += propertyAdjustment;
                        }
                    }
                }

                // Assign the previous character -- helps assign and consider the preceding character for escaped chars (i.e. when check for escaped chars is enabled).
                prevChar = currentCharacter;
            }

            if (removedEscapedCharsInResult)
            {
                // Removes every backslash in the result, including any that replacement values
                // brought in.
                return toReplace.Replace(EscapeString, string.Empty).ToString();
            }

            return toReplace.ToString();

        }

        /// <summary>
        /// Leaves every token's inner text in place of the token and stores each token's value per
        /// property name, so the value can be formatted for a culture later.
        /// </summary>
        public static PreCulturedContent CreatePreCultured(
            string source,
            ParameterizedReplaceTokenValueHandler parameterizedReplaceTokenHandler = null,
            bool allowEmptyTokenValues = false,
            bool checkForEscapedChars = false,
            bool removedEscapedCharsInResult = false,
            TokenReplacementDictionary tokenReplacementDictionary = null,
            bool replaceNewLineWithHtmlBreak = false,
            bool allowLegacyTokens = true)
        {
            PreCulturedContent preCulturedContent = new PreCulturedContent();

            ParameterizedReplaceTokenHandler precultureHandler = (token) =>
            {
                // The default pre culture should be the identity
                if (parameterizedReplaceTokenHandler == null)
                {
                    return null;
                }

                TokenValue tokenValue = parameterizedReplaceTokenHandler(token);

                string propertyName = token.SourceToken;

                // Strips the outer brackets or braces from the key. Propertied "@[...]" tokens
                // keep their full text as the key.
                if ((propertyName.StartsWith("[") && propertyName.EndsWith("]")) ||
                    (propertyName.StartsWith("{") && propertyName.EndsWith("}")))
                {
                    propertyName = propertyName.Substring(1, propertyName.Length - 2);
                }

                preCulturedContent.TokenValues[propertyName] = tokenValue;

                // Returns the token's inner text without brackets, so the stored template holds
                // the bare token names.
                return token.Token;
            };

            string replacedMessage = ParameterizedReplace(
                toReplace: source,
                parameterizedReplaceTokenHandler: precultureHandler,
                allowEmptyTokenValues: allowEmptyTokenValues,
                checkForEscapedChars: checkForEscapedChars,
                removedEscapedCharsInResult: removedEscapedCharsInResult,
                tokenReplacementDictionary: tokenReplacementDictionary,
                replaceNewLineWithHtmlBreak: replaceNewLineWithHtmlBreak,
                allowLegacyTokens: allowLegacyTokens);

            preCulturedContent.Tokenized = replacedMessage;
            preCulturedContent.ReplaceNewLinesWithHtmlBreak = replaceNewLineWithHtmlBreak;

            return preCulturedContent;
        }

        /// <summary>
        /// Resolves every token directly to its culture-formatted string.
        /// </summary>
        public static string CreateTokenized(
            CultureCodes cultureCodes,
            string source,
            ParameterizedReplaceTokenValueHandler parameterizedReplaceTokenHandler = null,
            bool allowEmptyTokenValues = false,
            bool checkForEscapedChars = false,
            bool removedEscapedCharsInResult = false,
            TokenReplacementDictionary tokenReplacementDictionary = null,
            bool replaceNewLineWithHtmlBreak = false,
            bool allowLegacyTokens = true)
        {
            ParameterizedReplaceTokenHandler handler = (token) =>
            {
                if (parameterizedReplaceTokenHandler == null)
                {
                    return null;
                }

                TokenValue tokenValue = parameterizedReplaceTokenHandler(token);

                return tokenValue.ToString(in cultureCodes);
            };

            return ParameterizedReplace(
                toReplace: source,
                parameterizedReplaceTokenHandler: handler,
                allowEmptyTokenValues: allowEmptyTokenValues,
                checkForEscapedChars: checkForEscapedChars,
                removedEscapedCharsInResult: removedEscapedCharsInResult,
                tokenReplacementDictionary: tokenReplacementDictionary,
                replaceNewLineWithHtmlBreak: replaceNewLineWithHtmlBreak,
                allowLegacyTokens: allowLegacyTokens);
        }

        #region Supporting methods

        /// <summary>
        /// Strips plain, left and right double quotes anywhere in the value, not only at its ends.
        /// </summary>
        static string cleanseValue(string value)
        {
            return value.Replace(_doubleQuote.ToString(), "")
                 .Replace(_doubleQuoteUnicode.ToString(), "")
                 .Replace(_doubleQuoteUnicodeLeft.ToString(), "");
        }

        /// <summary>
        /// Parses text of the form key=value,key="a,b",key=@(expr). Keys are trimmed and
        /// lower-cased. Quoted values may hold commas, and @( ) values keep their quotes with curly
        /// quotes turned straight.
        /// </summary>
        static Dictionary<string, string> getTokenParameters(string arguments)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            bool inAssignment = false;
            bool inDoubleQuotes = false;
            bool afterAt = false;

            int currentKeyBegin = 0;
            int currentKeyEnd = 0;

            int currentValueBegin = 0;
            int currentValueEnd = 0;

            string currentKey = string.Empty;
            string currentValue = string.Empty;

            for (int i = 0; i < arguments.Length; i++)
            {
                char ch = arguments[i];

                switch (ch)
                {
                    case _equal:
                        if ((inDoubleQuotes) || (afterAt)) { break; }
                        // A key is always taken from just after the last comma or closing
                        // parenthesis, so with no key text the key is an empty string.
                        currentKeyEnd = i - 1;
                        currentKey = arguments.Substring(currentKeyBegin, currentKeyEnd - currentKeyBegin + 1);
                        currentKey = currentKey.ToLower();
                        currentKey = currentKey.Trim();

                        inAssignment = true;
                        currentValueBegin = i + 1;
                        currentValueEnd = currentValueBegin;

                        break;
                    case _doubleQuote:
                    case _doubleQuoteUnicode:
                    case _doubleQuoteUnicodeLeft:
                        if ((!inAssignment) || (afterAt))
                            break;

                        if (inDoubleQuotes)
                        {
                            inDoubleQuotes = false;
                            break;
                        }

                        inDoubleQuotes = true;
                        currentValueBegin = i;

                        break;
                    case _comma:
                        if ((inDoubleQuotes) || (afterAt))
                            break;

                        inAssignment = false;
                        currentValueEnd = i - 1;
                        // Any text after a closing quote, up to the comma, stays in the value; the
                        // quotes themselves are removed by cleanseValue.
                        currentValue = arguments.Substring(currentValueBegin, currentValueEnd - currentValueBegin + 1);
                        currentValue = cleanseValue(currentValue);
                        parameters[currentKey] = currentValue;
                        currentKey = string.Empty;
                        currentValue = string.Empty;

                        currentKeyBegin = i + 1;
                        currentKeyEnd = currentKeyBegin;

                        break;
                    case _openParen:
                        // The placeholder '0' is never '@', so '(' as the first character cannot
                        // start an expression.
                        char prev = '0';

                        if (i > 0)
                        {
                            prev = arguments[i - 1];
                        }

                        // Only "=@(" opens an expression value; brackets inside that value, and
                        // any nesting, are not tracked, so the first ')' ends it.
                        if ((inDoubleQuotes) || (!inAssignment) || (prev != _atSign))
                            break;

                        // This is to check for @(expression) values.
                        afterAt = true;
                        currentValueBegin = i + 1;
                        currentValueEnd = currentValueBegin;
                        break;
                    case _closeParen:
                        if (!afterAt)
                        { break; }

                        if (inAssignment)
                        {
                            inAssignment = false;
                            afterAt = false;
                            currentValueEnd = i - 1;
                            currentValue = arguments.Substring(currentValueBegin, currentValueEnd - currentValueBegin + 1);
                            currentValue = currentValue.Replace(_doubleQuoteUnicode, _doubleQuote);
                            currentValue = currentValue.Replace(_doubleQuoteUnicodeLeft, _doubleQuote);
                            parameters[currentKey] = currentValue;
                            currentKey = string.Empty;
                            currentValue = string.Empty;

                            currentKeyBegin = i + 1;
                            currentKeyEnd = currentKeyBegin;
                        }
                        break;
                }
            }

            // Takes the last value, which has no trailing comma. An unclosed quote drops that
            // final pair.
            if ((inAssignment) && (!inDoubleQuotes))
            {
                currentValueEnd = arguments.Length - 1;
                currentValue = arguments.Substring(currentValueBegin, currentValueEnd - currentValueBegin + 1);
                currentValue = cleanseValue(currentValue);
                parameters[currentKey] = currentValue;
            }

            return parameters;
        }

        /// <summary>
        /// Propertied tokens are recognised from the source text, which still carries the "@["
        /// prefix.
        /// </summary>
        private static bool isPropertiedToken(string token)
        {
            bool isPropertied = false;

            if (token.StartsWith("@[") && token.EndsWith("]"))
            {
                isPropertied = true;
            }

            return isPropertied;
        }

        private static string cleansePropertiedToken(string token)
        {
            // Curly quotes are turned into straight quotes and vertical tabs into spaces so the
            // token text can be parsed as XML.
            return token.Replace(_doubleQuoteUnicode, _doubleQuote).Replace(_doubleQuoteUnicodeLeft, _doubleQuote).Replace(_vt, ' ');
        }

        private static ParameterizedToken GetParameterizedToken(
            string token,
            string source,
            string sourceToken,
            int tokenStart = 0,
            int tokenEnd = 0)
        {
            string propertyName = string.Empty;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            string invalidTokenExpression = string.Empty;

            if (isPropertiedToken(sourceToken))
            {
                try
                {
                    // Text that does not parse, or a property collection that throws, is swallowed
                    // here and falls through to a token with an empty name and no parameters.
                    XElement propertyComponent = XElement.Parse(cleansePropertiedToken(token));

                    if (propertyComponent != null)
                    {
                        PropertyCollection controlledProperties = new PropertyCollection(propertyComponent, string.Empty);
                        propertyName = controlledProperties.PropertyName;

                        return new ParameterizedToken(propertyName, source, tokenStart, tokenEnd, sourceToken, controlledProperties);
                    }
                }
                catch
                {
                }
            }
            else if (token.Contains("("))
            {
                // The name is the text before the first '('. Without a closing ')' the parameters
                // are not parsed and the arguments are lost.
                propertyName = token.Substring(0, token.IndexOf("("));

                if (token.EndsWith(")"))
                {
                    token = token.Substring(token.IndexOf("(") + 1);

                    // Take off ")".
                    token = token.Remove(token.Length - 1);

                    parameters = getTokenParameters(token);

                    if (parameters == null || !parameters.Any())
                    {
                        // An argument list that yields no pairs is passed on as invalid, so the
                        // handler can report it.
                        invalidTokenExpression = token;
                    }
                }
            }
            else
            {
                propertyName = token;
            }

            return new ParameterizedToken(propertyName, parameters, invalidTokenExpression, source, tokenStart, tokenEnd, sourceToken);
        }

        /// <summary>
        /// Is this character an escape char?
        /// </summary>
        /// <param name="prevChar">The char to check.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool isEscapeChar(bool checkForEscapedChars, char prevChar)
        {
            if ((checkForEscapedChars) && (prevChar == _escapeChar))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
