// Stand-in for the script formatter kBuilder's script editor calls: lays a script out one statement
// a line, indented four spaces a block level, with each brace on a line of its own (BraceStyle.Expand).
// Strings, comments, object literals and the parts of a for (...) head are kept as they stand.
using System.Text;

namespace Formatter
{
    public class Formatter
    {
        private const string Indent = "    ";

        private readonly FormatterOptions _options;

        public Formatter(FormatterOptions options)
        {
            _options = options ?? new FormatterOptions();
        }

        public string Format(string source)
        {
            var output = new StringBuilder();
            var line = new StringBuilder();
            int depth = 0;
            int parentheses = 0;
            int i = 0;
            var blocks = new System.Collections.Generic.Stack<bool>();
            source ??= string.Empty;

            void EndLine()
            {
                string text = line.ToString().Trim();
                if (text.Length > 0)
                {
                    for (int d = 0; d < depth; d++)
                    {
                        output.Append(Indent);
                    }
                    output.Append(text).Append('\n');
                }
                line.Clear();
            }

            while (i < source.Length)
            {
                char c = source[i];
                if (c == '"' || c == '\'' || c == '`')
                {
                    int end = i + 1;
                    while (end < source.Length && source[end] != c)
                    {
                        end += source[end] == '\\' ? 2 : 1;
                    }
                    end = System.Math.Min(end + 1, source.Length);
                    line.Append(source, i, end - i);
                    i = end;
                }
                else if (c == '/' && i + 1 < source.Length && source[i + 1] == '/')
                {
                    int end = source.IndexOf('\n', i);
                    end = end < 0 ? source.Length : end;
                    line.Append(source, i, end - i);
                    EndLine();
                    i = end;
                }
                else if (c == '/' && i + 1 < source.Length && source[i + 1] == '*')
                {
                    int end = source.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    end = end < 0 ? source.Length : end + 2;
                    line.Append(source, i, end - i);
                    i = end;
                }
                else if (c == '{' && !OpensBlock(line.ToString()))
                {
                    // An object literal ("return {", "= {", "f({") stays on its line.
                    blocks.Push(false);
                    line.Append('{');
                    i++;
                }
                else if (c == '}' && blocks.Count > 0 && !blocks.Peek())
                {
                    blocks.Pop();
                    line.Append('}');
                    i++;
                }
                else if (c == '{')
                {
                    blocks.Push(true);
                    if (_options.BraceStyle == BraceStyle.Expand)
                    {
                        EndLine();
                    }
                    line.Append('{');
                    EndLine();
                    depth++;
                    i++;
                }
                else if (c == '}')
                {
                    if (blocks.Count > 0)
                    {
                        blocks.Pop();
                    }
                    EndLine();
                    depth = System.Math.Max(0, depth - 1);
                    line.Append('}');
                    i++;
                    // "};" and "}," stay on the brace's line.
                    while (i < source.Length && (source[i] == ';' || source[i] == ','))
                    {
                        line.Append(source[i++]);
                    }
                    EndLine();
                }
                else if (c == ';' && parentheses == 0)
                {
                    line.Append(';');
                    EndLine();
                    i++;
                }
                else if (c == '\r' || c == '\n')
                {
                    EndLine();
                    i++;
                }
                else
                {
                    if (c == '(')
                    {
                        parentheses++;
                    }
                    else if (c == ')' && parentheses > 0)
                    {
                        parentheses--;
                    }
                    line.Append(c);
                    i++;
                }
            }
            EndLine();
            return output.ToString();
        }

        /// <summary>
        /// A brace opens a block after a closing parenthesis (if, for, function heads), after
        /// else, try, do and finally, or at the start of a line.
        /// </summary>
        private static bool OpensBlock(string before)
        {
            string text = before.TrimEnd();
            if (text.Length == 0 || text.EndsWith(")") || text.EndsWith(";") || text.EndsWith("{") || text.EndsWith("}"))
            {
                return true;
            }
            foreach (string keyword in new[] { "else", "try", "do", "finally" })
            {
                if (text == keyword || text.EndsWith(" " + keyword) || text.EndsWith("}" + keyword))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
