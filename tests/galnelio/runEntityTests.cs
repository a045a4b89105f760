/*
 * Checks that resolving pending extended attributes from a root reaches every level of a diamond:
 * root points to first and second, and both point to one shared entity whose own pending attribute
 * holds a leaf with id 4. The parent reached after the shared child has already been resolved must
 * still get the child's resolved attributes.
 */
using System.Collections.Generic;
using alnevan.galnelio.kpi.domain.apps.activities;
using Xunit;

namespace Program.Tests.galnelio
{
    public class runEntityTests
    {
        /// <summary>
        /// Wraps one entity in a pending attribute under the given name, which becomes the first
        /// segment of the dotted path read back later.
        /// </summary>
        static runEntityAttribute pending(string name, runEntity entity)
        {
            return new runEntityAttribute { name = name, entities = new List<runEntity> { entity } };
        }

        [Fact]
        public void AParentReachedAfterItsSharedChildHoldsTheChildsResolvedAttributes()
        {
            var root = new runEntity(true);
            var first = new runEntity(true) { id = 1 };
            var second = new runEntity(true) { id = 2 };
            var shared = new runEntity(true) { id = 3 };
            root.pendingExtendedAttributes.Add(pending("first", first));
            root.pendingExtendedAttributes.Add(pending("second", second));
            first.pendingExtendedAttributes.Add(pending("shared", shared));
            // The same instance is added here as under first, so resolution meets shared twice and
            // the second visit finds it already resolved.
            second.pendingExtendedAttributes.Add(pending("shared", shared));
            shared.pendingExtendedAttributes.Add(pending("leaf", new runEntity(true) { id = 4 }));

            root.ResolvePendingExtendedAttributes();

            // The path walks the attribute names down to the leaf, so "shared.leaf.id" gives 4 for
            // each parent; the result is cast to long before comparing.
            Assert.Equal(4, (long)first.GetExtendedAttribute("shared.leaf.id"));
            Assert.Equal(4, (long)second.GetExtendedAttribute("shared.leaf.id"));
        }
    }
}
