// Stand-in for EO.WebBrowser's NeedCredentialsEventArgs: only the members kBuilder calls.
using System;

namespace EO.WebBrowser
{
    public class NeedCredentialsEventArgs : EventArgs
    {
        public NeedCredentialsEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }

        public bool Cancelled { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        public bool Answered { get; private set; }

        /// <summary>
        /// Only stores the credentials, whereas EO's Continue sends them with the request.
        /// </summary>
        public void Continue(string userName, string password)
        {
            UserName = userName;
            Password = password;
            Answered = true;
        }

        public void Cancel()
        {
            Cancelled = true;
        }
    }
}
