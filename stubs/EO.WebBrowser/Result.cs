// Stand-in for EO.WebBrowser's Result: kBuilder only names it in a using alias.
namespace EO.WebBrowser
{
    public class Result
    {
        public object Value { get; set; }
    }
}
