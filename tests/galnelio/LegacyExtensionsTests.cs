/*
 * Turns a DataSource holding an entity select with a nested dotted attribute into a query, and
 * checks which load paths its DataExplicit entries carry.
 */
using System.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using Xunit;

namespace Program.Tests.galnelio
{
    public class LegacyExtensionsTests
    {
        [Fact]
        public void ADottedAttributeUnderAnEntityLoadsItsOwnerBelowThatEntity()
        {
            var order = new Select { Name = "Invoice.Order", DataType = EntityAttributeDataType.Entity };
            // The child's name starts with the parent's last segment, Order, so its owner Customer
            // is expected below Order as Order.Customer, not at top level as Customer.
            order.Attributes.Add(new Select { Name = "Order.Customer.Name", DataType = EntityAttributeDataType.Text });
            var dataSource = new DataSource("Invoices");
            dataSource.Select.Add(order);

            // Only DataExplicit entries are collected; explicits of any other kind are skipped.
            var paths = dataSource.ToQuery().Explicits().OfType<DataExplicit>().Select(e => e.Path()).ToList();

            Assert.Contains("Order", paths);
            Assert.Contains("Order.Customer", paths);
            Assert.DoesNotContain("Customer", paths);
        }
    }
}
