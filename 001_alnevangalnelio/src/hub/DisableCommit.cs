/*
 * Sets a per-thread flag for the life of a using block and restores the earlier value on Dispose,
 * so nested scopes unwind in order.
 */
using System;

namespace alnevan.galnelio.hub
{
    public sealed class DisableCommit : IDisposable
    {
        [ThreadStatic]
        private static bool _enabled;

        /// <summary>
        /// The flag value at construction, put back by Dispose so an outer scope stays enabled
        /// after an inner one ends.
        /// </summary>
        private bool _previous;

        public static bool Enabled
        {
            get
            {
                return _enabled;
            }
        }

        public DisableCommit()
        {
            _previous = _enabled;
            _enabled = true;
        }

        public void Dispose()
        {
            _enabled = _previous;
        }
    }
}
