/*
 * Checks that EntitySet.RemoveEntity, given two entities that both have a null ClientId, removes
 * the exact instance passed and moves it to Removed, leaving the saved one in Entities.
 */
using System.Linq;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class EntitySetTests
    {
        [Fact]
        public void RemovingANewRecordWithoutClientIdLeavesASavedOneInPlace()
        {
            var saved = new Entity("Sales.Line", new EntityKey { Id = 5 }) { ClientId = null };
            var added = new Entity("Sales.Line") { ClientId = null };
            var set = new EntitySet();
            set.AddEntity(saved);
            set.AddEntity(added);

            set.RemoveEntity(added);

            Assert.Same(saved, Assert.Single(set.Entities));
            Assert.Same(added, Assert.Single(set.Removed));
        }
    }
}
