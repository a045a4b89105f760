/*
 * Result base for service replies, adding an execution time and a log flag; each subclass supplies
 * its own Payload text.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service
{
    public abstract class ServiceResult : Result
    {
        public long ExecutionTime { get; set; }
        public bool Log { get; set; }

        public abstract string Payload { get; }

        public ServiceResult()
        {
        }

        public ServiceResult(Result result) : base(result)
        {
        }

        public ServiceResult(string errorCaption, string errorDetails) : base(errorCaption, errorDetails) { }

    }
}
