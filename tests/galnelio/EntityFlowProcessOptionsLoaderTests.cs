/*
 * Checks that EntityFlowProcessOptionsLoader keeps the partition id and the References entity,
 * with its definition and text attribute, through save and load.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.entityflow.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class EntityFlowProcessOptionsLoaderTests
    {
        [Fact]
        public void TheReferencesEntityComesBackThroughSaveAndLoad()
        {
            var references = new Entity("Sales.Order", new EntityKey { Id = 7 });
            references.AddAttribute("Number", EntityAttributeDataType.Text, "SO-7");
            var options = new EntityFlowProcessOptions { EntityPartitionId = 3, References = references };
            var loader = new EntityFlowProcessOptionsLoader();

            // The XML is turned into text and parsed again, so the load reads only what was
            // serialised and not an element shared in memory.
            EntityFlowProcessOptions back = loader.CreateFromXml(XElement.Parse(loader.CreateXml(options).ToString()));

            Assert.Equal(3, back.EntityPartitionId);
            Assert.NotNull(back.References);
            Assert.Equal("Sales.Order", back.References.EntityDef);
            Assert.Equal("SO-7", back.References.GetValueText("Number"));
        }
    }
}
