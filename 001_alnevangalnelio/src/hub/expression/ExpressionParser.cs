/*
 * Turns a template string into a ParsedExpression. Parse first strips backslashes that escape '{',
 * '}' or '\' and records where the escaped characters land. It then scans for unescaped braces:
 * text between tokens becomes string expressions, and each brace body goes to createFromToken,
 * which uses parseToken to read its pipe-separated key:value pairs and calls the matching
 * ParsedExpression factory. A single piece is returned directly; several are wrapped by
 * ParsedExpression.Create.
 */
using alnevan.galnelio.hub.formatter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.hub.expression
{
    public static class ExpressionParser
    {
        public static ParsedExpression Parse(string expression, AttributeFormatter attributeFormatter = null)
        {
            // Null or empty input gives an empty string expression rather than an empty composite.
            if (string.IsNullOrEmpty(expression))
            {
                return ParsedExpression.CreateString("", string.Empty, attributeFormatter);
            }

            List<ParsedExpression> expressions = new List<ParsedExpression>();

            int pos = 0;
            bool isToken = false;
            int tokenStart = 0;

            StringBuilder escapedExpression = new StringBuilder();

            // Indices, in the unescaped string, of characters that followed an escaping backslash;
            // the second pass treats braces at these indices as literal text.
            var escapedCharacters = new HashSet<int>();

            // Stops one short of the end so expression[pos + 1] is always in range; the last
            // character is appended after the loop.
            for (pos = 0; pos < expression.Length - 1; pos++)
            {
                if(expression[pos] == '\\')
                {
                    // For \\{ the first backslash is dropped and recorded, and the second is kept
                    // because its predecessor is a backslash. The output is \{ with the brace
                    // unescaped, so it still opens a token.
                    if (expression[pos + 1] == '{' || expression[pos + 1] == '}' || expression[pos + 1] == '\\')
                    {
                        //Ignore \\, include the second \ but exclude the first
                        if (pos == 0 || expression[pos - 1] != '\\')
                        {
                            // Each dropped backslash shifts later characters left by one, so
                            // subtracting the count turns pos into an index in escapedExpression.
                            // Example: in a\{b} the backslash at 1 is dropped and 1 is recorded,
                            // and the escaped string a{b} has its literal '{' at index 1.
                            escapedCharacters.Add(pos - escapedCharacters.Count);//count here is to account for previous characters removed from escaped expression
                            continue;//do not add the \ to escapedExpression
                        }
                    }
                }
                escapedExpression.Append(expression[pos]);
            }


            if (expression.Length > 0)
            {
                escapedExpression.Append(expression[expression.Length - 1]);
            }

            pos = 0;
            
            string expressionString = escapedExpression.ToString();

            // Second pass: tokenStart marks where the current text run or token body begins, and
            // isToken says which of the two is open.
            while (pos < expressionString.Length)
            {
                // An unescaped '{' inside an open token is ignored and stays part of the token
                // text; the first unescaped '}' closes it. A '}' with no open token is left as
                // literal text.
                if (expressionString[pos] == '{' && !escapedCharacters.Contains(pos))
                {
                    //if we have a nested token
                    if (!isToken)
                    {
                        // Emits the text before this brace only when it is non-empty, so adjacent
                        // tokens such as {a}{b} produce no empty strings between them.
                        if (pos > 0 && pos != tokenStart)
                        {
                            string value = expressionString.Substring(tokenStart, pos - tokenStart);
                            expressions.Add(ParsedExpression.CreateString(value, value, attributeFormatter));
                        }

                        tokenStart = pos + 1;
                        isToken = true;
                    }
                }
                else if (expressionString[pos] == '}' && !escapedCharacters.Contains(pos) && isToken)
                {
                    //expect the token inside {} to be in like code:value
                    string token = expressionString.Substring(tokenStart, pos - tokenStart);
                    // fullToken keeps the surrounding braces. For Hi {path:Name}, token is
                    // path:Name and fullToken is {path:Name}.
                    string fullToken = expressionString.Substring(tokenStart - 1, pos - (tokenStart - 1) + 1);
                    expressions.Add(createFromToken(token, fullToken, attributeFormatter));
                    // Text after the closing brace starts on the next character.
                    tokenStart = pos + 1;
                    isToken = false;
                }

                pos++;

                //if we ended with a string, add it to the collection
                if (pos == expressionString.Length && !isToken && (pos - tokenStart) > 0)
                {
                    // Adds trailing text after the last token, or the whole string when there are
                    // no tokens, once pos reaches the end.
                    string value = expressionString.Substring(tokenStart, pos - tokenStart);
                    expressions.Add(ParsedExpression.CreateString(value, value, attributeFormatter));
                }
            }

            // Zero pieces fall back to the same empty string expression as empty input, and a lone
            // piece is returned unwrapped.
            if (expressions.Count == 0)
            {
                return ParsedExpression.CreateString("", string.Empty, attributeFormatter);
            }
            else if (expressions.Count == 1)
            {
                return expressions[0];
            }
            else
            {
                return ParsedExpression.Create(expressions, attributeFormatter);
            }
        }

        /// <summary>
        /// Checks only the first and last characters. Null gives false, and a value such as {a} and
        /// {b} also returns true.
        /// </summary>
        public static bool IsSingleExpression(string candidate)
        {
            return candidate?.StartsWith("{") == true && candidate?.EndsWith("}") == true;
        }


        /// <summary>
        /// Maps the parsed token type to its ParsedExpression factory, then copies the
        /// defaultValue, prefix and suffix options onto the result. The Domain, EventSource and
        /// Context factories do not receive fullToken, and EventSource ignores tokenValue. Any type
        /// without a case throws NotImplementedException.
        /// </summary>
        private static ParsedExpression createFromToken(string token, string fullToken, AttributeFormatter attributeFormatter)
        {
            ParsedExpression expression = null;

            ParsedExpressionType tokenType;
            string tokenValue;
            string defaultValue;
            string prefix;
            string suffix;

            parseToken(token, out tokenType, out tokenValue, out defaultValue, out prefix, out suffix);

            switch (tokenType)
            {
                case ParsedExpressionType.Path: expression = ParsedExpression.CreatePath(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.PathVariable: expression = ParsedExpression.CreatePathVariable(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Variable: expression = ParsedExpression.CreateVariable(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.DateTime: expression = ParsedExpression.CreateDateTime(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Date: expression = ParsedExpression.CreateDate(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Company: expression = ParsedExpression.CreateCompany(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Contact: expression = ParsedExpression.CreateContact(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Text: expression = ParsedExpression.CreateText(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Setting: expression = ParsedExpression.CreateSetting(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Domain: expression = ParsedExpression.CreateDomain(tokenValue, attributeFormatter); break;
                case ParsedExpressionType.EventSource: expression = ParsedExpression.CreateSource(attributeFormatter); break;
                case ParsedExpressionType.Partition: expression = ParsedExpression.CreatePartition(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.CostSetting: expression = ParsedExpression.CreateCostSetting(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.View: expression = ParsedExpression.CreateViewSetting(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Context: expression = ParsedExpression.CreateContext(tokenValue, attributeFormatter); break;
                case ParsedExpressionType.ApprovalDocument: expression = ParsedExpression.CreateApprovalDocument(tokenValue, fullToken, attributeFormatter); break;
                case ParsedExpressionType.Entity: expression = ParsedExpression.CreateEntity(tokenValue, fullToken, attributeFormatter); break;
                default: throw new NotImplementedException();
            }

            expression.DefaultValue = defaultValue;
            expression.Prefix = prefix;
            expression.Suffix = suffix;

            return expression;
        }

        /// <summary>
        /// Splits the token on '|' and each part on ':', keeping only the text between the first
        /// and second colon as the value. Keys are case-sensitive, and a later type key overrides
        /// an earlier one. A token with no recognised type key stays a Path whose value is the
        /// whole token, so {Name} is read as path Name.
        /// </summary>
        private static void parseToken(string token, out ParsedExpressionType tokenType, out string tokenValue, out string defaultValue, out string prefix, out string suffix)
        {
            tokenType = ParsedExpressionType.Path;
            tokenValue = token;
            defaultValue = null;
            prefix = null;
            suffix = null;

            string[] tokenTypeKeyPairs = token.Split('|');

            foreach (string pair in tokenTypeKeyPairs)
            {
                string[] kvp = pair.Split(':');

                // A key with no colon, such as path on its own, sets the value to null.
                var valuePortion = kvp.Length > 1 ? kvp[1] : null;

                switch (kvp[0])
                {
                    case "path": { tokenType = ParsedExpressionType.Path; tokenValue = valuePortion; } break;
                    case "pathvariable": { tokenType = ParsedExpressionType.PathVariable; tokenValue = valuePortion; } break;
                    case "variable": { tokenType = ParsedExpressionType.Variable; tokenValue = valuePortion; } break;
                    case "date": { tokenType = ParsedExpressionType.Date; tokenValue = valuePortion; } break;
                    case "datetime": { tokenType = ParsedExpressionType.DateTime; tokenValue = valuePortion; } break;
                    case "company": { tokenType = ParsedExpressionType.Company; tokenValue = valuePortion; } break;
                    case "contact": { tokenType = ParsedExpressionType.Contact; tokenValue = valuePortion; } break;
                    case "environment": { tokenType = ParsedExpressionType.Environment; tokenValue = valuePortion; } break;
                    case "text": { tokenType = ParsedExpressionType.Text; tokenValue = valuePortion; } break;
                    case "setting": { tokenType = ParsedExpressionType.Setting; tokenValue = valuePortion; } break;
                    case "domain": { tokenType = ParsedExpressionType.Domain; tokenValue = valuePortion; } break;
                    case "partition": { tokenType = ParsedExpressionType.Partition; tokenValue = valuePortion; } break;
                    case "EventSource": { tokenType = ParsedExpressionType.EventSource; tokenValue = valuePortion; } break;
                    case "costsetting": { tokenType = ParsedExpressionType.CostSetting; tokenValue = valuePortion; } break;
                    case "view": { tokenType = ParsedExpressionType.View; tokenValue = valuePortion; } break;
                    case "Context": { tokenType = ParsedExpressionType.Context; tokenValue = valuePortion; } break;
                    case "approvalDocument": { tokenType = ParsedExpressionType.ApprovalDocument; tokenValue = valuePortion; } break;
                    case "entity": { tokenType = ParsedExpressionType.Entity; tokenValue = valuePortion; } break;
                    // Option keys set only their own field and leave the type and value alone. For
                    // example, path:Name|defaultValue:None gives a Path of Name whose default is
                    // None.
                    case "defaultValue": { defaultValue = valuePortion; } break;
                    case "prefix": { prefix = valuePortion; } break;
                    case "suffix": { suffix = valuePortion; } break;
                    default: break;
                }
            }
        }
    }
}
