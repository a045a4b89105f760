/*
 * Exception type for hub service failures, carrying only a message.
 */
using System;

namespace alnevan.galnelio.hub.service
{
    public class HubServiceException : Exception
    {
        public HubServiceException(string message) : base (message) {}
    }
}
