using System.Linq;
using alnevan.galnelio.hub.definition.visual;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ViewDefTests
    {
        [Fact]
        public void InstructionsSurviveASaveAndReload()
        {
            var viewDef = new ViewDef()
                .Title("Order")
                .Instruction(new Instruction().Text("Check the totals"));

            // Only the definition is copied, so the instruction list and its text must be rebuilt
            // from it.
            var reloaded = new ViewDef { Definition = viewDef.Definition };

            Assert.Equal(new[] { "Check the totals" }, reloaded.Instructions().Select(i => i.Text()).ToArray());
        }
    }
}
