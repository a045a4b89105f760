/*
 * Carries one token string through a plain settable property.
 */
namespace alnevan.galnelio.app
{
    public class OpenAppResult
    {
        private string _token;

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
    }
}
