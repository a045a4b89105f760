/*
 * Exception type for legacy hub service failures, carrying only a message.
 */
using System;

namespace alnevan.galnelio.hub.service.legacy
{
    public class LegacyHubServiceException : Exception
    {
        public LegacyHubServiceException(string message) : base (message) {}
    }
}
