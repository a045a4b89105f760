/*
 * Checks that the existing-record rule on an OwnedResolve, set by reflection through the
 * WithExisting overload that takes a nullable OwnedResolveWithExistingType, is kept in Definition
 * and read back by a new instance.
 */
using alnevan.galnelio.hub.definition.mapper.resolve;
using Xunit;

namespace Program.Tests.galnelio
{
    public class OwnedResolveTests
    {
        [Fact]
        public void TheExistingRecordRuleSetThroughTheSetterOfItsReadTypeSurvivesASaveAndReload()
        {
            // The designer finds the setter by the getter's return type.
            var setter = typeof(OwnedResolve).GetMethod(nameof(OwnedResolve.WithExisting), new[] { typeof(OwnedResolveWithExistingType?) });
            var resolve = new OwnedResolve();
            // If no such overload is found, the null-conditional call sets nothing, and the check
            // is left to the assertion below.
            setter?.Invoke(resolve, new object[] { OwnedResolveWithExistingType.RemoveSameOrigin });

            // Copying only Definition into a new instance acts as the save and the reload.
            var reloaded = new OwnedResolve { Definition = resolve.Definition };

            Assert.Equal(OwnedResolveWithExistingType.RemoveSameOrigin, reloaded.WithExisting());
        }
    }
}
