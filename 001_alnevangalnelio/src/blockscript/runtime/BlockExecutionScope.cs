/*
 * Maps slot names to typed Slot values for a running block script. Writes through the indexer or
 * SetSlot overwrite any existing slot with the same name. Typed reads through Resolve or GetSlot
 * return null for a missing name, but throw when the stored slot's type differs from the requested
 * one.
 */
namespace alnevan.galnelio.blockscript.runtime
{
    using System.Collections.Generic;

    using alnevan.galnelio.blockscript.runtime.slot;

    public class BlockExecutionScope
    {
        private Dictionary<string, Slot> _slots;

        public Dictionary<string, Slot> Slots
        {
            get { return _slots; }
            set { _slots = value; }
        }

        public BlockExecutionScope()
        {
            Slots = new Dictionary<string, Slot>();
        }

        public T Resolve<T>(string name) where T : Slot
        {
            Slot slot = null;

            if (Slots.TryGetValue(name, out slot))
            {
                // The type must match exactly. Asking for the Slot base type, or a parent class of
                // the stored slot, throws instead of casting.
                if (typeof(T) != slot.GetType())
                {
                    throw new RuntimeException("Slot '{0}', expected type {1}, found type {2}", name, typeof(T), slot.GetType());
                }

                return (T)slot;
            }

            return null;
        }

        public Slot this[string name]
        {
            get
            {
                // Unlike Resolve, the indexer getter throws KeyNotFoundException for an unknown
                // name, so callers should check IsSlot first.
                return Slots[name];
            }

            set
            {
                Slots[name] = value;
            }
        }

        public bool IsSlot(string name)
        {
            return Slots.ContainsKey(name);
        }

        public void SetSlot<T>(string name, T t) where T : Slot
        {
            this[name] = t;
        }

        public T GetSlot<T>(string name) where T : Slot
        {
            return Resolve<T>(name);
        }
    }
}
