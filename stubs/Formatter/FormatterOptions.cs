// Stand-in for the script formatter's options: only the member kBuilder's script editor sets.
namespace Formatter
{
    public class FormatterOptions
    {
        public BraceStyle BraceStyle { get; set; }
    }
}
