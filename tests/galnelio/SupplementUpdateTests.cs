/*
 * Fills an UpdateHubDefViewDefVisual with three child visuals, moves one and removes another, then
 * rebuilds it from its Properties to check that the order and concrete types of the children come
 * back.
 */
using System.Linq;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.hub.definition.visual;
using Xunit;

namespace Program.Tests.galnelio
{
    public class SupplementUpdateTests
    {
        [Fact]
        public void AnUpdatedViewVisualKeepsItsChildVisualsInTheOrderTheyAreMovedTo()
        {
            var update = new UpdateHubDefViewDefVisual();
            update.Add(new TextBox().Name("Number"));
            update.Add(new CheckBox().Name("Approved"));
            update.Add(new Label().Name("Note"));

            // The first child cannot move up.
            Assert.False(update.CanMoveUp(update[0]));
            // Moving Note up gives Number, Note, Approved; removing index 0 then leaves Note,
            // Approved, the order expected after rereading.
            Assert.True(update.Up(update[2]));
            update.RemoveAt(0);

            // Create builds the visual from the stored properties alone, so the update type and
            // each child's type must be recoverable from them.
            var reread = Assert.IsType<UpdateHubDefViewDefVisual>(HubDefViewDefVisual.Create(update.Properties));
            Assert.Equal(new[] { "Note", "Approved" }, reread.Select(v => v.Name()));
            Assert.IsType<Label>(reread[0]);
        }
    }
}
