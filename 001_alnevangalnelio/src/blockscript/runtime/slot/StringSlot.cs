/*
 * A slot holding a string. It equals another StringSlot with the same ordinal text.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    public class StringSlot : Slot
    {
        public string Value { get; set; }

        public StringSlot(string value)
        {
            Value = value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is StringSlot))
            {
                return false;
            }

            StringSlot stringSlot = obj as StringSlot;
            return Value == stringSlot.Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// An empty string counts as empty, the same as null.
        /// </summary>
        public override bool IsEmpty() => string.IsNullOrEmpty(Value);
    }
}
