/*
 * Scopes that disable fill on a HubInstance by adjusting its shared fill-disable counter. Each
 * DisableFill adds one to the counter when created and subtracts one when disposed, so nested
 * scopes stack. An override scope replaces the counter for its own lifetime and puts back the
 * saved value on Dispose.
 */
using System;

namespace alnevan.galnelio.hub
{
    public class DisableFill : IDisposable
    {
        public class DisableFillOverride : IDisposable
        {
            private readonly HubInstance _hubInstance;
            private readonly int _existingDisableCount;

            public DisableFillOverride(HubInstance hubInstance, bool allowFill)
            {
                _hubInstance = hubInstance;
                _existingDisableCount = _hubInstance._disabledFillCount;
                // Sets the counter to 0 or 1 no matter how many DisableFill scopes are open; the
                // saved count comes back on Dispose.
                _hubInstance._disabledFillCount = allowFill ? 0 : 1;
            }

            public void Dispose()
            {
                _hubInstance._disabledFillCount = _existingDisableCount;
            }
        }

        private HubInstance _hubInstance;

        internal DisableFill(HubInstance hubInstance)
        {
            _hubInstance = hubInstance;
            _hubInstance._disabledFillCount++;
        }

        public IDisposable Override(bool allowFill)
        {
            return new DisableFillOverride(_hubInstance, allowFill);
        }

        public void Dispose()
        {
            _hubInstance._disabledFillCount--;
        }
    }
}
