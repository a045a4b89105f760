/*
 * A slot holding a ParameterCollection. It counts as empty only when the collection reference is
 * null.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    using alnevan.galnelio.parameter;

    public class ParameterCollectionSlot : Slot
    {
        public ParameterCollection Value { get; set; }

        public ParameterCollectionSlot(ParameterCollection parameterCollection)
        {
            Value = parameterCollection;
        }

        public override bool IsEmpty() => Value == null;
    }
}
