/*
 * Carries the inputs that start a data request: backend user id, request id, test-mode flag and a
 * definition string.
 */
using System;

namespace alnevan.galnelio.datarequest
{
    public class StartDataRequest
    {
        public StartDataRequest() { }

        public long BackendUserId { get; set; }
        public Guid DataRequestId { get; set; }
        public bool TestMode { get; set; }
        public string Definition { get; set; }
    }
}
