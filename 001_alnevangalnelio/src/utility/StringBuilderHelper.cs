using System.Text;

namespace alnevan.galnelio.utility
{
    public static class StringBuilderHelper
    {
        /// <summary>
        /// Indents the next text of a nested dump: four spaces per level.
        /// </summary>
        public static void Indent(StringBuilder builder, int indentLevel)
        {
            if (indentLevel > 0)
            {
                builder.Append(' ', indentLevel * 4);
            }
        }
    }
}
