using alnevan.galnelio.utility;
using Xunit;

namespace Program.Tests.galnelio_E
{
    /// <summary>
    /// The composite-name rules as the callers use them: "App.Object" references and dotted attribute paths.
    /// </summary>
    public class ObjectNameHelperTests
    {
        [Fact]
        public void AReferenceSplitsIntoItsAppAndObject()
        {
            var name = ObjectNameHelper.CreateCompositeObjectName("alnevan_CompanyManager", "alnevan_Company");

            Assert.Equal("alnevan_CompanyManager.alnevan_Company", name);
            Assert.True(name.IsCompositeName());
            Assert.Equal("alnevan_CompanyManager", name.GetAppNameFromRefValue());
            Assert.Equal("alnevan_Company", name.GetObjectNameFromRefValue());
            Assert.Equal("alnevan_Base", ObjectNameHelper.DequalifyIfNecessary("alnevan_Core.alnevan_Base"));
        }

        [Fact]
        public void ANameWithoutAppKeepsItsObjectAndHasNoApp()
        {
            // DataSourceController joins an empty app to a workflow name; ValidationService falls back to its own app.
            Assert.Equal("Approve", ObjectNameHelper.CreateCompositeObjectName("", "Approve"));
            Assert.False("Approve".IsCompositeName());
            Assert.Null("Approve".GetAppNameFromRefValue());
            Assert.Equal("Approve", "Approve".GetObjectNameFromRefValue());
            Assert.Equal("Approve", ObjectNameHelper.DequalifyIfNecessary("Approve"));
        }

        [Fact]
        public void PathsAreBuiltFromAStartToAnIncludedEnd()
        {
            // Entity.findAttribute tries "A.B" then "A" for "A.B.C", and looks the rest up below the match.
            var parts = ObjectNameHelper.GetNamedParts("Order.Lines.Amount");

            Assert.Equal("Order.Lines", ObjectNameHelper.BuildPath(parts, 0, 1));
            Assert.Equal("Order", ObjectNameHelper.BuildPath(parts, 0, 0));
            Assert.Equal("Lines.Amount", ObjectNameHelper.BuildPath(parts, 1));
            Assert.Equal("Amount", ObjectNameHelper.GetLastNamedPart("Order.Lines.Amount"));
            Assert.Empty(ObjectNameHelper.GetNamedParts(null));
        }

        [Fact]
        public void APathSplitsIntoItsPathAndAttribute()
        {
            ObjectNameHelper.ParsePathAndAttribute("Project.CostUnit.Status", out var path, out var attribute);
            ObjectNameHelper.ParsePathAndAttribute("Status", out var noPath, out var onlyAttribute);

            Assert.Equal("Project.CostUnit", path);
            Assert.Equal("Status", attribute);
            Assert.Null(noPath);
            Assert.Equal("Status", onlyAttribute);
        }

        [Fact]
        public void AStarredListNameMatchesItsPlainForm()
        {
            Assert.True(ObjectNameHelper.AttributeNamesAreEqual("Lines*.Amount", "Lines.Amount"));
            Assert.False(ObjectNameHelper.AttributeNamesAreEqual("Lines*.Amount", "Lines.Total"));
            Assert.True(ObjectNameHelper.NamesAreEqual("AppOne.Orders", "apptwo.orders"));
        }

        [Fact]
        public void AppPartIsDroppedFromANameOfSeveralParts()
        {
            Assert.Equal("Order.Total", ObjectNameHelper.DequalifyMultiplePartName("Sales.Order.Total"));
            Assert.Equal("Sales.Order.Total", ObjectNameHelper.DequalifyMultiplePartName("Sales.Order.Total", "Purchasing"));
            Assert.Equal("Total", ObjectNameHelper.DequalifyMultiplePartName("Total"));
        }
    }
}
