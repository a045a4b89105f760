using System.Linq;
using alnevan.galnelio.hub.command;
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

            var reloaded = new ViewDef { Definition = viewDef.Definition };

            Assert.Equal(new[] { "Check the totals" }, reloaded.Instructions().Select(i => i.Text()).ToArray());
        }

        [Fact]
        public void ADocumentsEditSurvivesASaveAndReload()
        {
            var documents = new Documents().Edit(new DocumentsEdit().Prompt(new PromptInfo().Label("Rename")));

            var reloaded = new Documents { Definition = documents.Definition };

            Assert.Equal("Rename", reloaded.Edit()?.Prompt()?.Label());
        }
    }
}
