/*
 * Keeps a per-thread stack of time conversion settings. Building a scope makes it Current on the
 * calling thread and remembers the scope it replaced, and disposing it puts that earlier scope
 * back. Nested scopes must be disposed in reverse order of creation for Current to unwind
 * correctly.
 */
using System;

namespace alnevan.galnelio.entity.data
{
    public class TimeConversionScope : IDisposable
    {
        #region Destructor

        /// <summary>
        /// Set by the first Dispose, so a repeated call does not restore _previous a second time.
        /// </summary>
        private bool disposed;

        #endregion

        #region Static Fields

        /// <summary>
        /// Each thread has its own value, starting as null, so a scope opened on one thread is not
        /// Current on another.
        /// </summary>
        [ThreadStatic]
        private static TimeConversionScope _current;

        #endregion

        #region Fields

        private TimeConversionScope _previous;
        private TimeConversionType _conversionType;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the current state restore context.
        /// </summary>
        public static TimeConversionScope Current
        {
            get { return _current; }
        }

        public TimeConversionType ConversionType
        {
            get { return _conversionType; }
        }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Initializes a new instance of the TimeConversionScope class.
        /// </summary>
        public TimeConversionScope(TimeConversionType conversionType)
        {
            _previous = _current;
            _current = this;

            _conversionType = conversionType;
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            if (!disposed)
            {
                // Restores whatever was Current when this scope was built, even if a later scope
                // is still open.
                _current = _previous;

                disposed = true;

                GC.SuppressFinalize(this);
            }
        }

        #endregion
    }
}
