/*
 * A slot holding an Entity. Equality compares entities by Key.Id and, where both sides have one,
 * by ClientId.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    using alnevan.galnelio.entity;

    public class EntitySlot : Slot
    {
        public Entity Value { get; set; }

        public EntitySlot(Entity value)
        {
            Value = value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is EntitySlot))
            {
                return false;
            }

            EntitySlot entitySlot = obj as EntitySlot;
            
            // A null entity on either side makes the slots unequal, even when both are null.
            if (Value == null || entitySlot.Value == null)
            {
                return false;
            }

            if (Value.Key.Id == 0 && entitySlot.Value.Key.Id > 0)
            {
                return false;
            }

            if (Value.Key.Id > 0 && entitySlot.Value.Key.Id == 0)
            {
                return false;
            }

            if (Value.Key.Id != entitySlot.Value.Key.Id)
            {
                return false;
            }

            // A ClientId is compared only when both sides have one. Id 7 with "a" equals Id 7 with
            // an empty ClientId, but Id 7 with "a" does not equal Id 7 with "b".
            if (!string.IsNullOrEmpty(Value.ClientId) && !string.IsNullOrEmpty(entitySlot.Value.ClientId) && Value.ClientId != entitySlot.Value.ClientId)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash uses only Key.Id. Entities that are equal always share an Id, so equal
            // slots hash alike.
            return Value.Key.Id.GetHashCode();
        }

        public override bool IsEmpty() => Value == null;
    }
}
