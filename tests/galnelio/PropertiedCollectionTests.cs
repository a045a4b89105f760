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

            // Reassigning the same definition must not append the existing items again; exactly
            // one directive should remain.
            directives.Definition = directives.Definition;

            Assert.Equal("Project", Assert.IsType<LockDirective>(Assert.Single(directives)).Entity());
        }
    }
}
