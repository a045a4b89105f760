/*
 * ErrorMessage subtype that passes caption, detail and optional subcode to the base unchanged.
 */
using alnevan.galnelio.message;

namespace alnevan.galnelio.net
{
    public class ConnectionErrorMessage : ErrorMessage
    {
        public ConnectionErrorMessage(string caption, string detail) : base(caption, detail)
        {
        }

        public ConnectionErrorMessage(string caption, string detail, int subCode) : base(caption, detail, subCode)
        {
        }
    }
}
