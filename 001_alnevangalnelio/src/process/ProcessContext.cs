/*
 * Keeps one ambient static Current instance per closed type T. Constructing a context makes it
 * Current and saves the one it replaced. Dispose puts the saved one back, so nested contexts must
 * be disposed in reverse order of creation.
 */
namespace alnevan.galnelio.process
{
    using System;
    public abstract class ProcessContext<T> : IDisposable where T : class
    {
        /// <summary>
        /// Static fields in a generic class are separate for each T, so each context type keeps its
        /// own chain.
        /// </summary>
        private static T _current;
        private bool _disposed;
        protected T _previous;
        public ProcessContext()
        {
            this._previous = _current;
            _current = this.getThis();
        }
        private T getThis()
        {
            // This returns null when the subclass is not a T, and Current then becomes null.
            return this as T;
        }

        public static T Current => _current;
        public virtual void Dispose()
        {
            // The _disposed flag makes a second Dispose call do nothing, so the previous context
            // is restored once only.
            if (!this._disposed)
            {
                this.dispose();
                GC.SuppressFinalize(this);
            }
        }
        private void dispose()
        {
            // Subclasses can clean up in disposing, which runs while this context is still
            // Current.
            this.disposing();
            _current = this._previous;
            this._disposed = true;
        }
        protected virtual void disposing()
        {
        }
        public bool IsChained =>  this._previous != null;
        public bool IsRoot => this._previous == null;
    }
}
