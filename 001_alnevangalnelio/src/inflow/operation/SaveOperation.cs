/*
 * Adds no fields of its own; Copy returns a new SaveOperation holding only the copied base
 * operation fields.
 */
namespace alnevan.galnelio.inflow.operation
{
    public class SaveOperation : Operation
    {
        public SaveOperation()
        {
            
        }

        public SaveOperation(SaveOperation saveOperation):
            base(saveOperation)
        {                       
        }

        public override Operation Copy()
        {                
            return new SaveOperation(this);
        }
    }
}
