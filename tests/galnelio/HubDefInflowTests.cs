/*
 * Checks that an Inflow set on a HubDef is kept in its Definition, so a new HubDef built from that
 * Definition alone gets the inflow and its entity definition name back.
 */
using alnevan.galnelio.hub.definition;
using Xunit;

namespace Program.Tests.galnelio
{
    public class HubDefInflowTests
    {
        [Fact]
        public void AnInflowSetOnAHubDefinitionIsSavedAndLoadedBack()
        {
            var hubDef = new HubDef();
            hubDef.Name("Orders");
            hubDef.Inflow(new Inflow().InflowEntityDef(new InflowEntityDef().Name("Invoice")));

            // Only Definition is copied, so anything the reloaded hub reports must have been
            // stored there.
            var reloaded = new HubDef { Definition = hubDef.Definition };

            Assert.NotNull(reloaded.Inflow());
            Assert.Equal("Invoice", Assert.Single(reloaded.Inflow().InflowEntityDefs()).Name());
        }
    }
}
