// Stand-in for EO.WebBrowser's LoadCompletedEventArgs: only the members kBuilder reads.
using System;

namespace EO.WebBrowser
{
    public class LoadCompletedEventArgs : EventArgs
    {
        public LoadCompletedEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
