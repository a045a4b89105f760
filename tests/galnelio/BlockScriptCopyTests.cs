/*
 * Checks that BlockScript's copy constructor copies nested blocks deeply, including an EntityGet
 * inside an If, so the copy's entity, key and child entity are new objects with equal values.
 */
using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class BlockScriptCopyTests
    {
        [Fact]
        public void ACopiedScriptGetsItsOwnEntityWithTheSameKeys()
        {
            // The key sets Id, PartitionId and DomainKey so that each field can be checked on the
            // copy.
            var entity = new Entity("Sales.Order", new EntityKey { Id = 41, PartitionId = 7, DomainKey = "acme" });
            entity.AddAttribute("Number", EntityAttributeDataType.Text, "SO-1");
            var lines = new EntitySet();
            lines.AddEntity(new Entity("Sales.Line", new EntityKey { Id = 100, PartitionId = 7 }));
            entity.AddAttribute("Lines", EntityAttributeDataType.Entity, lines);
            var script = new BlockScript { Name = "Load" };
            var @if = new If();
            @if.Then.Add(new EntityGet { Name = "get", Entity = entity, OutputEntity = "order" });
            script.Blocks.Add(@if);

            // The copy has to reach into If.Then, where the assertions below expect a copied
            // EntityGet.
            var copy = new BlockScript(script);

            var get = Assert.IsType<EntityGet>(Assert.IsType<If>(Assert.Single(copy.Blocks)).Then[0]);
            Assert.Equal("order", get.OutputEntity);
            Assert.NotSame(entity, get.Entity);
            Assert.Equal(41, get.Entity.Key.Id);
            Assert.Equal(7, get.Entity.Key.PartitionId);
            Assert.Equal("acme", get.Entity.Key.DomainKey);
            Assert.Equal(entity.ClientId, get.Entity.ClientId);
            Assert.NotSame(entity.Key, get.Entity.Key);
            var copiedLine = Assert.Single(get.Entity.GetValueEntity("Lines"));
            Assert.NotSame(lines.Entities[0], copiedLine);
            Assert.Equal(100, copiedLine.Key.Id);

            // Changing the copied entity's text and key must leave the source unchanged, which a
            // shared entity or key would not do.
            get.Entity.SetValueText("Number", "SO-2");
            get.Entity.Key.Id = 99;
            Assert.Equal("SO-1", entity.GetValueText("Number"));
            Assert.Equal(41, entity.Key.Id);
        }
    }
}
