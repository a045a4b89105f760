/*
 * Turns RTF or plain text into an HTML fragment. TryExtractEmbeddedRtf strips RTF down to its
 * text, and CreateHtmlGenerationTag encodes text and wraps it in a div. rtfToText walks the RTF
 * one character at a time and keeps a stack of skip flags for the brace groups. It hands each
 * backslash to readControl, which may add text or turn skipping on for the current group. Leaving
 * a group restores the flag it had on entry, so skipping ends at the group's closing brace.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace alnevan.galnelio.hub.expression
{
    /// <summary>
    /// Turns the parts of a rich text expression into one HTML fragment: RTF values are read down
    /// to their text, and the joined text is encoded with line breaks as &lt;br/&gt;.
    /// </summary>
    public static class RichTextHelper
    {
        /// <summary>
        /// Groups whose content is not body text. A control word with one of these names hides the
        /// rest of its group, nested groups included.
        /// </summary>
        private static readonly HashSet<string> _skippedDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "listtable", "listoverridetable", "generator"
        };

        /// <summary>
        /// True when text is an RTF document; value is then its plain text. Otherwise value is the
        /// text as given.
        /// </summary>
        public static bool TryExtractEmbeddedRtf(string text, out string value)
        {
            // Whitespace may come before {\rtf, and the check is case-sensitive.
            if (text == null || !text.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                value = text;
                return false;
            }
            value = rtfToText(text.TrimStart());
            return true;
        }

        public static string CreateHtmlGenerationTag(string text)
        {
            // Encoding runs before the line-break swap so the inserted <br/> tags are not escaped;
            // "a\r\nb" becomes "<div>a<br/>b</div>".
            var encoded = WebUtility.HtmlEncode(text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br/>");
            return "<div>" + encoded + "</div>";
        }

        private static string rtfToText(string rtf)
        {
            var output = new StringBuilder();
            var skipDepths = new Stack<bool>();
            bool skipping = false;
            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    skipDepths.Push(skipping);
                    i++;
                }
                else if (c == '}')
                {
                    // An unmatched '}' resets skipping to false instead of failing.
                    skipping = skipDepths.Count > 0 ? skipDepths.Pop() : false;
                    i++;
                }
                else if (c == '\\')
                {
                    i = readControl(rtf, i + 1, output, ref skipping);
                }
                else
                {
                    // Raw line breaks in the RTF source are formatting, not text; only \par and
                    // \line produce newlines.
                    if (!skipping && c != '\r' && c != '\n')
                    {
                        output.Append(c);
                    }
                    i++;
                }
            }
            return output.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// Reads one control word or symbol starting after its backslash and returns the index after it.
        /// </summary>
        private static int readControl(string rtf, int i, StringBuilder output, ref bool skipping)
        {
            if (i >= rtf.Length)
            {
                return i;
            }
            char c = rtf[i];
            if (c == '\\' || c == '{' || c == '}')
            {
                if (!skipping) output.Append(c);
                return i + 1;
            }
            if (c == '*')
            {
                // \* marks an optional destination, so the rest of the group is skipped even when
                // its control word is not one this code knows.
                skipping = true;
                return i + 1;
            }
            if (c == '\'')
            {
                // \'e9 appends the char whose code is 0xE9; the hex byte is used as that code
                // directly, with no code page.
                if (i + 2 < rtf.Length && int.TryParse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int code))
                {
                    if (!skipping) output.Append((char)code);
                    return i + 3;
                }
                return i + 1;
            }
            if (!char.IsLetter(c))
            {
                return i + 1;
            }
            int start = i;
            while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
            string word = rtf.Substring(start, i - start);
            int numberStart = i;
            // An optional minus sign and then digits form the parameter. A single space after it
            // belongs to the control word and is not copied as text.
            if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i]))) i++;
            while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
            string number = rtf.Substring(numberStart, i - numberStart);
            if (i < rtf.Length && rtf[i] == ' ') i++;

            if (_skippedDestinations.Contains(word))
            {
                skipping = true;
            }
            else if (!skipping)
            {
                switch (word)
                {
                    case "par":
                    case "line":
                        output.Append('\n');
                        break;
                    case "tab":
                        output.Append('\t');
                        break;
                    case "u":
                        if (int.TryParse(number, out int unicode))
                        {
                            output.Append((char)(unicode < 0 ? unicode + 65536 : unicode));
                            if (i < rtf.Length && rtf[i] == '?') i++;
                        }
                        break;
                }
            }
            return i;
        }
    }
}
