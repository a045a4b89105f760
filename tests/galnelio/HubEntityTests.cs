/*
 * Converts Entity graphs to EntityData records with EntityToEntityData and back with
 * EntityDataToEntity, checking keys, typed attributes, removed children, alias stripping,
 * partition override, modified-attribute tracking and shared children. The order helper builds a
 * new Sales.Order for each test, with four typed attributes and a Lines set holding one kept and
 * one removed line.
 */
using System;
using System.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class HubEntityTests
    {
        private static Entity line(long id, string item)
        {
            // Each line has partition 7 and the same domain key as the order; only the id and the
            // Item text differ.
            var entity = new Entity("Sales.Line", new EntityKey { Id = id, PartitionId = 7, DomainKey = "acme" });
            entity.AddAttribute("Item", EntityAttributeDataType.Text, item);
            return entity;
        }

        private static Entity order()
        {
            // Instance and InstanceId are set only on the order, so the round trip can show that
            // both survive.
            var order = new Entity("Sales.Order", new EntityKey { Id = 41, PartitionId = 7, Instance = 3, InstanceId = 9, DomainKey = "acme" });
            order.AddAttribute("Number", EntityAttributeDataType.Text, "SO-1");
            order.AddAttribute("Quantity", EntityAttributeDataType.Integer, 12L);
            order.AddAttribute("Amount", EntityAttributeDataType.Currency, 99.5m);
            order.AddAttribute("Approved", EntityAttributeDataType.Boolean, true);

            var lines = new EntitySet();
            lines.AddEntity(line(100, "bolt"));
            var removed = line(101, "nut");
            lines.AddEntity(removed);
            lines.RemoveEntity(removed);
            order.AddAttribute("Lines", EntityAttributeDataType.Entity, lines);
            return order;
        }

        [Fact]
        public void AnEntityGoesToItsRecordAndBackWithItsRemovedChild()
        {
            var entity = order();
            entity.TransformIdentifier = "T-1";

            // The record carries the entity definition name, the id, each typed attribute and the
            // TransformIdentifier set just above.
            EntityData record = entity.EntityToEntityData();

            Assert.Equal("Sales.Order", record.EntityDef());
            Assert.Equal(41, record.Id());
            Assert.Equal("SO-1", record.String("Number"));
            Assert.Equal(12, record.Integer("Quantity"));
            Assert.Equal(99.5m, record.Decimal("Amount"));
            Assert.True(record.Boolean("Approved"));
            Assert.Equal("T-1", record.TransformIdentifier());
            Assert.Equal(new long[] { 100 }, record.Entities("Lines", tryFill: false).Select(e => e.Id()));
            Assert.Equal(new long[] { 101 }, record.Entities("Lines", added: false, existing: false, tryFill: false, removed: true).Select(e => e.Id()));

            // Turning the record back rebuilds every part of the key, including partition,
            // instance, instance id and domain key.
            Entity back = record.EntityDataToEntity();

            Assert.Equal("Sales.Order", back.EntityDef);
            Assert.Equal(41, back.Key.Id);
            Assert.Equal(7, back.Key.PartitionId);
            Assert.Equal(3, back.Key.Instance);
            Assert.Equal(9, back.Key.InstanceId);
            Assert.Equal("acme", back.Key.DomainKey);
            Assert.Equal("SO-1", back.GetValueText("Number"));
            Assert.Equal(12, back.GetValueInteger("Quantity"));
            Assert.Equal(99.5m, back.GetValueNumber("Amount"));
            Assert.True(back.GetValueBoolean("Approved"));
            Assert.Equal("T-1", back.TransformIdentifier);

            // The removed line comes back in Removed rather than Entities, so the removal survives
            // both directions.
            EntitySet lines = back.GetValueEntity("Lines");
            Assert.Equal("bolt", Assert.Single(lines.Entities).GetValueText("Item"));
            Assert.Equal("nut", Assert.Single(lines.Removed).GetValueText("Item"));
        }

        [Fact]
        public void RemoveAliasDropsTheParentPrefixOfEveryName()
        {
            var entity = order();
            // Adding the alias prefixes each attribute name, so Number is now found as
            // Order.Number.
            entity.AddDataSourceAliases("Order");
            Assert.True(entity.HasAttribute("Order.Number"));

            // The argument switches alias removal: false keeps Order.Number as the name, true
            // strips it back to Number.
            EntityData aliased = entity.EntityToEntityData(false);
            EntityData plain = entity.EntityToEntityData(true);

            Assert.Equal("SO-1", aliased.String("Order.Number"));
            // With the aliased names kept, the bare name Number is not present.
            Assert.Null(aliased.String("Number"));
            Assert.Equal("SO-1", plain.String("Number"));
            Assert.Equal(100, plain.Entities("Lines", tryFill: false).Single().Id());
            // The children were aliased under their set's name, "Lines.Item".
            Assert.Equal("bolt", plain.Entities("Lines", tryFill: false).Single().String("Item"));
        }

        [Fact]
        public void AGivenPartitionReplacesThePartitionOfEveryRecordInTheGraph()
        {
            // Passing 55 as the second argument replaces partition 7 on the order and on both the
            // live and the removed line.
            EntityData record = order().EntityToEntityData(false, 55);

            Assert.Equal(55, record.PartitionId());
            Assert.Equal(55, record.Entities("Lines", tryFill: false).Single().PartitionId());
            Assert.Equal(55, record.Entities("Lines", added: false, existing: false, tryFill: false, removed: true).Single().PartitionId());
        }

        [Fact]
        public void OnlyTheAttributesTheEntityMarksModifiedAreSentAsModified()
        {
            var entity = order();
            // Only this attribute's DataState is set; none of the order's other four attributes
            // should be listed as modified.
            entity.GetAttribute("Number").DataState = DataState.Modified;

            EntityData record = entity.EntityToEntityData();

            Assert.Equal(new[] { "Number" }, record.ModifiedAttributeNames());
        }

        [Fact]
        public void AChildReachedTwiceBecomesOneEntityEachWay()
        {
            // The same line object goes into two different sets under two attributes.
            var shared = line(200, "washer");
            var entity = new Entity("Sales.Order", new EntityKey { Id = 42 });
            var first = new EntitySet();
            first.AddEntity(shared);
            var second = new EntitySet();
            second.AddEntity(shared);
            entity.AddAttribute("Lines", EntityAttributeDataType.Entity, first);
            entity.AddAttribute("Spares", EntityAttributeDataType.Entity, second);

            EntityData record = entity.EntityToEntityData();
            // Assert.Same expects one EntityData instance reached from both attributes, not two
            // equal copies.
            Assert.Same(record.Entities("Lines", tryFill: false).Single(), record.Entities("Spares", tryFill: false).Single());

            Entity back = record.EntityDataToEntity();
            // Converting back keeps the sharing: both sets hold the same Entity instance.
            Assert.Same(back.GetValueEntity("Lines").Single(), back.GetValueEntity("Spares").Single());
        }
    }
}
