using System;

namespace alnevan.galnelio.entity.data
{
    /// <summary>
    /// Provides a scoped context for controlling XML serialization behavior of numeric values.
    /// This class implements the IDisposable pattern to ensure proper cleanup of the scope context.
    /// Usage should be within a using block to guarantee deterministic disposal.
    /// </summary>
    /// <remarks>
    /// Example usage:
    /// <code>
    /// using(new NumberXmlOptionsScope(NumberXmlOption.SerializeType))
    /// {
    ///     // Code that needs type information included in XML.
    /// }
    /// </code>
    /// </remarks>
    /// <seealso cref="IDisposable"/>
    public class NumberXmlOptionsScope : IDisposable
    {
        #region Destructor

        /// <summary>
        /// Makes Dispose idempotent, so a second call cannot restore the previous scope again.
        /// </summary>
        private bool disposed;

        #endregion

        #region Static Fields

        /// <summary>
        /// Each thread has its own stack of scopes. A scope does not follow async continuations
        /// onto other threads.
        /// </summary>
        [ThreadStatic]
        private static NumberXmlOptionsScope _current;

        #endregion

        #region Fields

        private NumberXmlOptionsScope _previous;
        private NumberXmlOption _xmlOption;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the current state restore context.
        /// </summary>
        public static NumberXmlOptionsScope Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Gets the current xml option.
        /// </summary>
        public NumberXmlOption XmlOption
        {
            get { return _xmlOption; }
        }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Initializes a new instance of the NumberXmlOptionsScope class.
        /// </summary>
        public NumberXmlOptionsScope(NumberXmlOption xmlOption)
        {
            // Scopes nest as a linked stack, so they must be disposed in reverse order of
            // creation, or Current is restored to the wrong scope.
            _previous = _current;
            _current = this;

            _xmlOption = xmlOption;
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            if (!disposed)
            {
                _current = _previous;

                disposed = true;

                GC.SuppressFinalize(this);
            }
        }

        #endregion
    }
}
