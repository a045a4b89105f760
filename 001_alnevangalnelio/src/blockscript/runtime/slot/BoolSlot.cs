/*
 * A slot holding a bool. It equals only another BoolSlot with the same value.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    public class BoolSlot : Slot
    {
        public bool Value { get; set; }

        public BoolSlot(bool value)
        {
            Value = value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BoolSlot))
            {
                return false;
            }

            return (obj as BoolSlot).Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// A bool always has a value, so this slot is never empty.
        /// </summary>
        public override bool IsEmpty() => false;
    }
}
