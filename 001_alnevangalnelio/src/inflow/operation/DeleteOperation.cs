/*
 * Adds no fields of its own, so its copy carries only the base operation's description,
 * transaction scope and working set.
 */
namespace alnevan.galnelio.inflow.operation
{
    public class DeleteOperation : Operation
    {
        public DeleteOperation()
        {
            
        }

        public DeleteOperation(DeleteOperation deleteOperation):
            base(deleteOperation)
        {
        }

        public override Operation Copy()
        {
          return new DeleteOperation(this);
        }
    }
}
