/*
 * Saves a DirectiveCollection holding a LockDirective to XML, parses the text back, and checks
 * that the reloaded collection rebuilds its single entry as a LockDirective with the same entity.
 */
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using Xunit;
using Assert = Xunit.Assert;

namespace Program.Tests.galnelio
{
    public class LockDirectiveLoadTests
    {
        [Fact]
        public void ASavedLockDirectiveLoadsBackAsALock()
        {
            var directives = new DirectiveCollection("Directives");
            directives.Add(new LockDirective().Entity("Project"));

            // The XML goes through ToString and Parse, so the text form alone must carry
            // everything needed to rebuild the directive.
            var reloaded = new DirectiveCollection(PropertyCollection.Parse(directives.Properties.CreateXml().ToString()));

            // IsType requires the exact LockDirective type, not merely some directive.
            var lockDirective = Assert.IsType<LockDirective>(Assert.Single(reloaded));
            Assert.Equal("Project", lockDirective.Entity());
        }
    }
}
