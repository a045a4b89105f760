/*
 * A slot holding a long. It compares by numeric value with other LongSlots and with DecimalSlots.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    public class LongSlot : Slot
    {
        public long Value { get; set; }

        public LongSlot(long value)
        {
            Value = value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DecimalSlot) && !(obj is LongSlot))
            {
                return false;
            }

            if (obj is LongSlot)
            {
                return (obj as LongSlot).Value == Value;
            }
            else
            {
                // The long is widened to decimal here, mirroring DecimalSlot.Equals, so
                // LongSlot(5) and DecimalSlot(5m) are equal in both directions.
                return (obj as DecimalSlot).Value == Value;
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override bool IsEmpty() => false;
    }
}
