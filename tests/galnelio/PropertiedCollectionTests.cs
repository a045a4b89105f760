using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.definition.directive;
using Xunit;
using Assert = Xunit.Assert;

namespace Program.Tests.galnelio
{
    public class PropertiedCollectionTests
    {
        [Fact]
        public void ACollectionGivenItsOwnDefinitionAgainHoldsEachItemOnce()
        {
            var directives = new DirectiveCollection("Directives");
            directives.Add(new LockDirective().Entity("Project"));

            directives.Definition = directives.Definition;

            Assert.Equal("Project", Assert.IsType<LockDirective>(Assert.Single(directives)).Entity());
        }

        [Fact]
        public void ALoadedItemCommandsInfoGivesBackItsItemsCommandAsAnItemsCommand()
        {
            var info = new ItemCommandsInfo().EntityId(7).CommandInfo(new ItemsCommandInfo().ItemsPath("Lines"));

            info.Definition = info.Definition;

            Assert.Equal("Lines", Assert.IsType<ItemsCommandInfo>(Assert.Single(info.CommandInfos())).ItemsPath());
        }
    }
}
