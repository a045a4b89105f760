/*
 * Runs the given callback on Dispose; each Dispose call runs it again, with no guard.
 */
using System;

namespace alnevan.galnelio.threading
{
    internal class SuspendThreadContext : IDisposable
    {
        private Action _unsuspended;

        public SuspendThreadContext(Action unsuspended)
        {
            _unsuspended = unsuspended;
        }
        public void Dispose()
        {
            _unsuspended();
        }
    }
}
