/*
 * Immutable pair of a batch attribute name and a batch count, set once in the constructor and held
 * by FillDefaultsContext.
 */
namespace alnevan.galnelio.hub.defaulting
{
    public class NewEntityBatchDefaultContext
    {
        public string BatchAttributeName { get; private set; }
        public int BatchCount { get; private set; }

        public NewEntityBatchDefaultContext(string batchAttributeName, int batchCount)
        {
            BatchAttributeName = batchAttributeName;
            BatchCount = batchCount;
        }
    }
}
