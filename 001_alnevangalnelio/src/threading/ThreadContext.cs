/*
 * Keeps a chain of ambient contexts per thread and per type T. Constructing one links it to the
 * thread's current context and makes it current; disposing it puts the previous one back. _current
 * is ThreadStatic in a generic class, so each T has its own slot on each thread, which other
 * threads, including pool threads, do not see. Suspend and MakeCurrent swap the current context
 * temporarily and restore it through SuspendThreadContext.
 */
using System;

namespace alnevan.galnelio.threading
{
    public abstract class ThreadContext<T> : IThreadContext, IDisposable where T : class
    {
        #region MEMBER VARIABLES
        [ThreadStatic]
        private static T _current;

        private bool _disposed;
        protected T _previous;
        #endregion MEMBER VARIABLES

        #region PUBLIC PROPERTIES
        public System.Type TypeOfThreadContext { get { return typeof(T); } }

        public bool IsChained { get { return _previous != null; } }

        public T Previous { get { return _previous; } }

        public bool IsRoot { get { return _previous == null; } }

        public static T Current
        {
            get{return _current;}
        }

        /// <summary>
        /// Walks _previous to the start of the chain: C over B over A gives A. It returns null if a
        /// link is a T that is not a ThreadContext&lt;T&gt;.
        /// </summary>
        public T Root
        {
            get
            {
                if (_previous != null)
                {
                    var threadContext = _previous as ThreadContext<T>;
                    if (threadContext == null)
                    {
                        return null;
                    }
                    else
                    {
                        return threadContext.Root;
                    }
                }
                else
                {
                    return (this as T);
                }
            }
        }
        #endregion PUBLIC PROPERTIES

        #region ThreadContext
        /// <summary>
        /// With useThreadStatic false the context is neither linked nor made current, so IsRoot is
        /// true and Root is the context itself.
        /// </summary>
        public ThreadContext(bool useThreadStatic = true)
        {
            if (useThreadStatic)
            {
                _previous = _current;
                _current = (this as T);
            }
        }
        public virtual void Dispose()
        {
            if (!_disposed)
            {
                // dispose sets the current context to _previous regardless of what is current now,
                // so contexts must be disposed in reverse order of creation. Disposing A before B
                // leaves A's predecessor current while B is still alive. _disposed makes a second
                // Dispose do nothing.
                dispose();
                System.GC.SuppressFinalize(this);
            }
        }

        public static IDisposable Suspend()
        {
            var saved = _current;
            _current = null;

            return new SuspendThreadContext(()=>
                                            {
                                                _current = saved;
                                            });
        }

        public IDisposable MakeCurrent()
        {
            var saved = _current;
            _current = (this as T);

            return new SuspendThreadContext(()=>
                                            {
                                                _current = saved;
                                            });
        }

        private T getThis()
        {
            return (this as T);
        }

        private void dispose()
        {
            disposing();
            _current = _previous;

            _disposed = true;
        }
        #endregion ThreadContext

        #region Thread State
        protected virtual void disposing()
        {
        }
        #endregion Thread State
    }
}
