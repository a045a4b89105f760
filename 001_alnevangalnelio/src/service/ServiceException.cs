/*
 * Exception carrying the response text and URL of a failed call; the message gets "| url: " and
 * the URL appended.
 */
using System;

namespace alnevan.galnelio.service
{
    public class ServiceException : Exception
    {
        public string Response { get; protected set; }
        public string Url { get; protected set; }

        public ServiceException(string message, string response, string url) : base(message + "| url: " + url)
        {
            Response = response;
            Url = url;
        }
    }
}
