/*
 * A slot holding a decimal. It compares by numeric value with other DecimalSlots and with
 * LongSlots.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    public class DecimalSlot : Slot
    {
        public decimal Value { get; set; }

        public DecimalSlot(decimal value)
        {
            Value = value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DecimalSlot) && !(obj is LongSlot))
            {
                return false;
            }

            // A LongSlot is cast to decimal before comparing, so DecimalSlot(5m) equals
            // LongSlot(5). DecimalSlot(5.5m) equals no LongSlot.
            if (obj is LongSlot)
            {
                return (decimal)(obj as LongSlot).Value == Value;
            }
            else
            {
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
