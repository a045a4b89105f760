using System;
using System.Threading;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A scope that raises a counter while it is alive: each new scope adds one, disposing it takes
    /// the one back, so nested scopes of one kind keep the counter above zero until the outermost
    /// ends. Subclasses name the counter they share.
    /// </summary>
    public abstract class RecursiveCount : IDisposable
    {
        private bool _disposed;

        protected RecursiveCount()
        {
            Interlocked.Increment(ref ReferenceCount);
        }

        protected abstract ref int ReferenceCount { get; }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                Interlocked.Decrement(ref ReferenceCount);
            }
        }
    }
}
