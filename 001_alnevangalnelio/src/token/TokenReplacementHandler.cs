/*
 * Defines token value kinds and five token replacement delegate shapes; the enhanced one also
 * receives the source text and the token's start and end, and reports a TokenStatus through an out
 * parameter.
 */
using System;

namespace alnevan.galnelio.token
{
    public enum TokenValueType
    {
        String,
        Date
    }

    public delegate string ReplaceTokenHandler(string token);

    public delegate string ParameterizedReplaceTokenHandler(ParameterizedToken token);

    public delegate TokenValue ParameterizedReplaceTokenValueHandler(ParameterizedToken token);

    public delegate string ParameterizedTokenBindingHandler(ParameterizedToken token, TokenBindingContext context);

    public delegate string EnhancedReplaceTokenHandler(string token, string source, string sourceToken, int tokenStart, int tokenEnd, out TokenStatus tokenStatus);
}
