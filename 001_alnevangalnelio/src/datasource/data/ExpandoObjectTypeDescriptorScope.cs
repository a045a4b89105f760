/*
 * Binds a descriptor scope id to a using block: disposing the scope removes that id's schema
 * collection and cached descriptors from ExpandoObjectTypeDescriptionProvider. The parameterless
 * constructor uses a new Guid string as the id.
 */
using System;

namespace alnevan.galnelio.datasource.data
{
    public class ExpandoObjectTypeDescriptorScope : IDisposable
    {
        /// <summary>
        /// Set after the first Dispose, so later calls do nothing.
        /// </summary>
        private bool _disposedValue;

        public string ScopeId { get; set; }

        public ExpandoObjectTypeDescriptorScope() : this(Guid.NewGuid().ToString())
        {
        }

        public ExpandoObjectTypeDescriptorScope(string scopeId)
        {
            ScopeId = scopeId;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // The provider's scope is cleared only on the explicit disposing path.
                    ExpandoObjectTypeDescriptionProvider.DisposeScope(ScopeId);
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put clean-up code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
