/*
 * Checks that visual definition objects keep their child parts when a new instance takes over
 * another's Definition. It covers a ViewDef's instructions, a Documents edit prompt and intakes,
 * and a dynamic lookup list's Reuse and Create settings.
 */
using System.Linq;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.definition.visual.dynamic;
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

            // Copying Definition into a new ViewDef acts as the save and the reload. A Title is
            // also set, so the instruction has to be kept alongside other properties.
            var reloaded = new ViewDef { Definition = viewDef.Definition };

            Assert.Equal(new[] { "Check the totals" }, reloaded.Instructions().Select(i => i.Text()).ToArray());
        }

        [Fact]
        public void ADocumentsEditSurvivesASaveAndReload()
        {
            var documents = new Documents().Edit(new DocumentsEdit().Prompt(new PromptInfo().Label("Rename")));

            var reloaded = new Documents { Definition = documents.Definition };

            // Each step of the chain may be null after reload, and any null fails the comparison
            // with Rename.
            Assert.Equal("Rename", reloaded.Edit()?.Prompt()?.Label());
        }

        [Fact]
        public void DocumentsIntakesSurviveReadingTheEntityIntakes()
        {
            var documents = new Documents().Intake(new Intake());
            // Reading EntityIntakes first must not move or drop the stored intakes, which the
            // reload then counts.
            documents.EntityIntakes();

            var reloaded = new Documents { Definition = documents.Definition };

            Assert.Single(reloaded.Intakes());
        }

        [Fact]
        public void ADynamicLookupListsReuseAndCreateSurviveASaveAndReload()
        {
            var reuse = new Reuse();
            // Reuse and Create values are set as raw string properties and read back the same way.
            reuse.Properties.String("Disabled", "True");
            var create = new Create();
            create.Properties.String("NamePath", "Name");
            var lookup = new system_ConfigureDynamicLookupList().Reuse(reuse).Create(create);

            var reloaded = new system_ConfigureDynamicLookupList { Definition = lookup.Definition };

            Assert.Equal("True", reloaded.Reuse()?.Properties.String("Disabled"));
            Assert.Equal("Name", reloaded.Create()?.Properties.String("NamePath"));
        }
    }
}
