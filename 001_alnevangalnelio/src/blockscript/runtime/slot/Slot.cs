/*
 * The base for every value stored in a BlockExecutionScope. Each slot type decides for itself what
 * counts as empty.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    public abstract class Slot
    {
        public abstract bool IsEmpty();
    }
}
