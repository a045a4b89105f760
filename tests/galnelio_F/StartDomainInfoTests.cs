using alnevan.galnelio.kpi.account.internals.start;
using Xunit;

namespace Program.Tests.galnelio_F
{
    public class StartDomainInfoTests
    {
        [Fact]
        public void ADomainWithNoStartupAppsListsNone()
        {
            Assert.Empty(new StartDomainInfo().StartupApps());
        }
    }
}
