/*
 * Checks that propertied collections rebuilt from their own stored form keep their items and the
 * concrete item types. It covers a DirectiveCollection whose Definition is assigned to itself, an
 * ItemCommandsInfo reloaded the same way, and an ItemActionInfoCollection built from another
 * collection's Properties.
 */
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.itemaction;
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

            // Assigning Definition to itself must replace the items rather than add the loaded
            // ones to those already held. Otherwise Single finds two.
            directives.Definition = directives.Definition;

            Assert.Equal("Project", Assert.IsType<LockDirective>(Assert.Single(directives)).Entity());
        }

        [Fact]
        public void ALoadedItemCommandsInfoGivesBackItsItemsCommandAsAnItemsCommand()
        {
            var info = new ItemCommandsInfo().EntityId(7).CommandInfo(new ItemsCommandInfo().ItemsPath("Lines"));

            info.Definition = info.Definition;

            // IsType requires the loaded entry to be exactly an ItemsCommandInfo, with its
            // ItemsPath kept.
            Assert.Equal("Lines", Assert.IsType<ItemsCommandInfo>(Assert.Single(info.CommandInfos())).ItemsPath());
        }

        [Fact]
        public void LoadedItemActionInfosKeepTheirQrCodeActions()
        {
            var actions = new ItemActionInfoCollection();
            actions.Add(new GenerateQrCodeItemActionInfo());
            actions.Add(new PrintQRCodeToPDFItemActionInfo());

            var reloaded = new ItemActionInfoCollection(actions.Properties);

            // Collection checks the count, the order and the exact type, so both QR code actions
            // must come back as their own classes, in the order they were added.
            Assert.Collection(reloaded,
                a => Assert.IsType<GenerateQrCodeItemActionInfo>(a),
                a => Assert.IsType<PrintQRCodeToPDFItemActionInfo>(a));
        }
    }
}
