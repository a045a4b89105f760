/*
 * Checks that a newly built StartDomainInfo reports an empty, non-null list of startup apps.
 */
using alnevan.galnelio.kpi.account.internals.start;
using Xunit;

namespace Program.Tests.galnelio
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
