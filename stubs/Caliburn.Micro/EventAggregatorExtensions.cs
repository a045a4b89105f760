// Stand-in for the synchronous publishing calls of Caliburn.Micro's WPF part that kBuilder calls;
// each one publishes through the served Caliburn.Micro.Core aggregator on the named thread.
using System.Threading;
using System.Threading.Tasks;

namespace Caliburn.Micro
{
    public static class PublishExtensions
    {
        public static void PublishOnCurrentThread(this IEventAggregator eventAggregator, object message)
        {
            eventAggregator.PublishOnCurrentThreadAsync(message).GetAwaiter().GetResult();
        }

        public static void PublishOnUIThread(this IEventAggregator eventAggregator, object message)
        {
            _ = eventAggregator.PublishOnUIThreadAsync(message);
        }

        public static void PublishOnBackgroundThread(this IEventAggregator eventAggregator, object message)
        {
            _ = eventAggregator.PublishOnBackgroundThreadAsync(message);
        }
    }
}
