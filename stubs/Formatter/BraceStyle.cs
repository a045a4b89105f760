// Stand-in for the script formatter's brace style: only the member kBuilder's script editor sets.
namespace Formatter
{
    public enum BraceStyle
    {
        /// <summary>
        /// An opening brace goes on a line of its own.
        /// </summary>
        Expand
    }
}
