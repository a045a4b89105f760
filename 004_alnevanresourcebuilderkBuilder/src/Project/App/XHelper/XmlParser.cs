using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Project.App.XHelper
{
    /// <summary>
    /// Reads the tags around a place in an XML text that is being typed, so it need not be well
    /// formed: the tag at the caret, and the elements still open before it.
    /// </summary>
    public static class XmlParser
    {
        /// <summary>
        /// The name of the start tag that holds the index ("!--" for a comment); empty for a
        /// closing or self-closing tag, a declaration, or text outside any tag.
        /// </summary>
        public static string GetElementAtCursor(string text, int index)
        {
            if (index < 0 || index >= text.Length)
                return string.Empty;

            if (text[index] == '>' && index > 0 && text[index - 1] == '/')
                return string.Empty;

            int start = TagStart(text, text[index] == '>' ? index - 1 : index);
            if (start < 0)
                return string.Empty;

            if (string.CompareOrdinal(text, start + 1, "!--", 0, 3) == 0)
                return "!--";

            return ReadName(text, start + 1, index);
        }

        /// <summary>
        /// True when the tag that holds the index needs no closing tag of its own: it is a closing
        /// tag, or its '&lt;' follows another one, as in "&lt;&lt;test&gt;".
        /// </summary>
        public static bool IsClosingElement(string text, int index, string element)
        {
            int start = TagStart(text, text[index] == '>' ? index - 1 : index);
            if (start < 0)
                return true;

            return (start + 1 < text.Length && text[start + 1] == '/')
                || (start > 0 && text[start - 1] == '<');
        }

        /// <summary>
        /// The elements left open at the end of the text, from the root inwards.
        /// </summary>
        public static XmlElementInformation GetParentElementPath(string text)
        {
            var open = new List<string>();
            int i = 0;
            while ((i = text.IndexOf('<', i)) >= 0)
            {
                if (Skip(text, ref i, "<!--", "-->") || Skip(text, ref i, "<![CDATA[", "]]>") || Skip(text, ref i, "<?", "?>") || Skip(text, ref i, "<!", ">"))
                    continue;

                int end = TagEnd(text, i);
                if (end < 0)
                    break;

                if (text[i + 1] == '/')
                {
                    int match = open.LastIndexOf(ReadName(text, i + 2, end));
                    if (match >= 0)
                        open.RemoveRange(match, open.Count - match);
                }
                else if (text[end - 1] != '/')
                {
                    open.Add(ReadName(text, i + 1, end));
                }

                i = end + 1;
            }

            return Path(open);
        }

        /// <summary>
        /// Where the start tag that the caret is in begins, or -1 when the caret is not in one.
        /// </summary>
        public static int GetActiveElementStartIndex(string text, int caretOffset)
        {
            int start = TagStart(text, caretOffset - 1);
            if (start < 0 || start + 1 >= text.Length)
                return -1;

            char next = text[start + 1];
            return next == '/' || next == '!' || next == '?' ? -1 : start;
        }

        /// <summary>
        /// The elements open before the start tag that the caret is in, followed by that tag's
        /// own element.
        /// </summary>
        public static XmlElementInformation GetActiveElementStartPath(string text, int caretOffset)
        {
            int start = GetActiveElementStartIndex(text, caretOffset);
            if (start < 0)
                return new XmlElementInformation();

            var open = new List<string>();
            foreach (var element in GetParentElementPath(text.Substring(0, start)).Elements)
                open.Add(element.Name);

            open.Add(ReadName(text, start + 1, caretOffset));
            return Path(open);
        }

        private static XmlElementInformation Path(List<string> names)
        {
            var path = new XmlElementInformation(names.Count > 0 ? names[names.Count - 1] : null);
            foreach (var name in names)
                path.Elements.Add(new XmlElementInformation(name));

            return path;
        }

        private static int TagStart(string text, int index)
        {
            for (int i = index; i >= 0 && i < text.Length; i--)
            {
                if (text[i] == '<')
                    return i;
                if (text[i] == '>')
                    return -1;
            }

            return -1;
        }

        private static int TagEnd(string text, int start)
        {
            char quote = '\0';
            for (int i = start + 1; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '"' || c == '\'')
                {
                    quote = c;
                }
                else if (c == '>')
                {
                    return i;
                }
                else if (c == '<')
                {
                    return -1;
                }
            }

            return -1;
        }

        private static bool Skip(string text, ref int i, string open, string close)
        {
            if (string.CompareOrdinal(text, i, open, 0, open.Length) != 0)
                return false;

            int end = text.IndexOf(close, i + open.Length, System.StringComparison.Ordinal);
            i = end < 0 ? text.Length : end + close.Length;
            return true;
        }

        private static string ReadName(string text, int from, int limit)
        {
            int end = from;
            while (end < text.Length && end < limit && !char.IsWhiteSpace(text[end]) && text[end] != '/' && text[end] != '>')
                end++;

            string name = text.Substring(from, end - from);
            return name.StartsWith("?") || name.StartsWith("!") ? string.Empty : name;
        }
    }
}
