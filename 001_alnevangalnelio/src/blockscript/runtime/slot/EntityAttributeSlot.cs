/*
 * A slot holding an EntityAttribute. It counts as empty when the attribute is null or the
 * attribute's own Value is null.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    using alnevan.galnelio.entity;

    public class EntityAttributeSlot : Slot
    {
        public EntityAttribute Value { get; set; }

        public EntityAttributeSlot(EntityAttribute value)
        {
            Value = value;
        }

        public override bool IsEmpty() => Value == null || Value.Value == null;
    }
}
