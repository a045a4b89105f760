/*
 * Outcome of one AsyncHttpClient post: the body or errors, elapsed milliseconds, network
 * milliseconds (elapsed minus the server-reported PlatformDuration, 0 if unreported) and the
 * response size.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.net
{
    public class PostResult
    {
        public DataResult<string> DataResult { get; private set; }

        public int Elapsed { get; private set; }
        public int NetworkDuration { get; private set; }
        public long ResponseSize { get; private set; }

        public PostResult(DataResult<string> dataResult, int elapsed, int networkDuration, long responseSize)
        {
            DataResult = dataResult;
            Elapsed = elapsed;
            NetworkDuration = networkDuration;
            ResponseSize = responseSize;
        }
    }
}
