using System.Text;

namespace alnevan.galnelio.hub.entity
{
    /// <summary>
    /// Layout help for the indented text dumps of entity data.
    /// </summary>
    public static class StringBuilderHelper
    {
        private const string IndentUnit = "    ";

        public static void Indent(StringBuilder builder, int indentLevel)
        {
            for (int i = 0; i < indentLevel; i++)
            {
                builder.Append(IndentUnit);
            }
        }
    }
}
