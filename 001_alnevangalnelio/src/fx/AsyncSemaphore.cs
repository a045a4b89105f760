using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.fx
{
    /// <summary>
    /// Limits how many callers run at once; callers wait for a place without blocking a thread.
    /// </summary>
    public class AsyncSemaphore
    {
        private readonly SemaphoreSlim _semaphore;

        public AsyncSemaphore(int count)
        {
            _semaphore = new SemaphoreSlim(count, count);
        }

        public Task WaitAsync()
        {
            return _semaphore.WaitAsync();
        }

        public void Release()
        {
            _semaphore.Release();
        }
    }
}
