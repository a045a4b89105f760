using System;
using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    /// <summary>
    /// Items shared by nested calls on one thread: the outermost GetReentrancyContext opens the
    /// context, nested calls join it, and it ends when the outermost one is disposed.
    /// </summary>
    public sealed class ReentrancyContext<T> : IDisposable
    {
        [ThreadStatic]
        private static ReentrancyContext<T> _current;

        private int _depth;

        public HashSet<T> Items { get; } = new HashSet<T>();

        public static ReentrancyContext<T> GetReentrancyContext()
        {
            _current ??= new ReentrancyContext<T>();
            _current._depth++;
            return _current;
        }

        public void Dispose()
        {
            if (--_depth == 0 && _current == this)
            {
                _current = null;
            }
        }
    }
}
