/*
 * A slot holding a View. It is empty when no view is set.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    using alnevan.galnelio.ui;

    public class ViewSlot : Slot
    {
        public View Value { get; set; }

        public ViewSlot(View view)
        {
            Value = view;
        }

        public override bool IsEmpty() => Value == null;
    }
}
