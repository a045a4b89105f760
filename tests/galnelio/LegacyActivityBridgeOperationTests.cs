/*
 * Checks that an ActivityBridge element loaded through the legacy operation loader keeps its Name,
 * both on the loaded operation and on its copy.
 */
using System.Xml.Linq;
using alnevan.galnelio.hub.definition.legacy.operation;
using Xunit;

namespace Program.Tests.galnelio
{
    public class LegacyActivityBridgeOperationTests
    {
        [Fact]
        public void ACopiedActivityBridgeKeepsItsOperationName()
        {
            LegacyHubOperation loaded = new LegacyHubOperationLoader().CreateFromXml(
                XElement.Parse("<ActivityBridge Name=\"Notify\" Type=\"CreateTask\" />"));

            LegacyHubOperation copy = loaded.Copy();

            Assert.Equal("Notify", loaded.Name);
            Assert.Equal("Notify", copy.Name);
        }
    }
}
