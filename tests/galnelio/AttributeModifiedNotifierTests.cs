/*
 * Checks how an attribute change on a nested EntityData is passed up to the AttributeModified
 * handlers of its ancestors. The path is built from the attribute names along the way: a change to
 * Code on item, reached from order through Line and Item, arrives as Line.Item.Code.
 */
using System.Collections.Generic;
using alnevan.galnelio.hub.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AttributeModifiedNotifierTests
    {
        [Fact]
        public void AnAncestorsHandlerMayAddAReferenceWhileTheChangeIsPassedUp()
        {
            var item = new EntityData();
            var line = new EntityData().Add("Item", item);
            var order = new EntityData().Add("Line", line);
            var names = new List<string>();
            // The handler changes the tree while the notification is still climbing. The change
            // must still be reported to it with its full path.
            order.AddAttributeModified((sender, args) =>
            {
                names.Add(args.Path);
                if (args.Path == "Line.Item.Code")
                {
                    // The order now holds the line twice, so the line gains a referencing attribute.
                    order.Add("Spare", line);
                }
            });

            item.String("Code", "A");

            Assert.Contains("Line.Item.Code", names);
        }

        [Fact]
        public void ADirectParentOfADisabledEntityDefIsNotNotified()
        {
            var item = new EntityData();
            var line = new EntityData().EntityDef("Sales.Line").Add("Item", item);
            var order = new EntityData().Add("Line", line);
            var names = new List<string>();
            line.AddAttributeModified((sender, args) => names.Add(args.Path));
            order.AddAttributeModified((sender, args) => names.Add(args.Path));

            // With Sales.Line suppressed, neither the handler on line nor the one on order, its
            // direct parent, records a path. The scope ends at the using block.
            using (EntityData.SuppressAdditional(null, new[] { "Sales.Line" }))
            {
                item.String("Code", "A");
            }

            Assert.Empty(names);
        }
    }
}
