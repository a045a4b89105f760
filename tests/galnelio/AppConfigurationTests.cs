/*
 * Checks what the AppConfiguration copy constructor carries over: the media hide flag, the
 * domain's anonymous file access flag and the attribute groups. It also checks that the copy's
 * restricted group list is separate from the source's.
 */
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.configuration;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AppConfigurationTests
    {
        [Fact]
        public void ACopyKeepsTheMediaHideFlagAndTheDomainsAnonymousFileAccess()
        {
            var source = new AppConfiguration { HideMediaConfiguration = true, DomainAllowsAnonymousFileAccess = true };

            // The second argument is false in every test here, so its other setting is not
            // covered.
            var copy = new AppConfiguration(source, false);

            Assert.True(copy.HideMediaConfiguration);
            Assert.True(copy.DomainAllowsAnonymousFileAccess);
        }

        [Fact]
        public void ACopyKeepsTheAttributeGroups()
        {
            var source = new AppConfiguration { AttributeGroupConfiguration = new AttributeGroupCollection("AttributeGroups") };
            source.AttributeGroupConfiguration.Add(new AttributeGroup().Name("Dimensions"));

            var copy = new AppConfiguration(source, false);

            Assert.Equal("Dimensions", Assert.Single(copy.AttributeGroupConfiguration).Name());
        }

        [Fact]
        public void AddingARestrictedGroupOnACopyLeavesTheSourceAlone()
        {
            var source = new AppConfiguration();
            source.RestrictToGroups.Add(7);

            var copy = new AppConfiguration(source, false);
            // Adding 9 to the copy must leave the source holding only 7. That would fail if the
            // copy shared the source's list.
            copy.RestrictToGroups.Add(9);

            Assert.Equal(new long[] { 7 }, source.RestrictToGroups);
        }
    }
}
