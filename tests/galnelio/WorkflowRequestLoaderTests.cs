/*
 * Checks that a WorkflowRequestLoader, created with a null argument, writes a request's QueueId of
 * 17 to XML and reads the same value back.
 */
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class WorkflowRequestLoaderTests
    {
        [Fact]
        public void AQueueIdIsWrittenAndReadBack()
        {
            var loader = new WorkflowRequestLoader(null);

            var back = loader.CreateFromXml(loader.CreateXml(new WorkflowRequest { QueueId = 17 }));

            Assert.Equal(17, back.QueueId);
        }
    }
}
