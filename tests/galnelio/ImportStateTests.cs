/*
 * Checks that ImportState's copy constructor carries over the deleted item count and the batch id.
 */
using alnevan.galnelio.import;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ImportStateTests
    {
        [Fact]
        public void ACopyKeepsTheDeletedItemsAndTheBatch()
        {
            var state = new ImportState { NewSuccessful = 2, ItemsDeleted = 3, BatchId = "b-7" };

            var copy = new ImportState(state);

            // 5 is NewSuccessful 2 plus ItemsDeleted 3, so the copy's Successful total includes
            // the deleted items.
            Assert.Equal(5, copy.Successful);
            Assert.Equal("b-7", copy.BatchId);
        }
    }
}
