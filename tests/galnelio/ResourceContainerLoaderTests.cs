/*
 * Saves a resource container holding one app group into a Resources element and loads it into a
 * fresh container, checking that the group's name and its single app reference come back.
 */
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ResourceContainerLoaderTests
    {
        [Fact]
        public void AContainerSavedWithAnAppGroupLoadsAgainWithIt()
        {
            var container = new ResourceContainer();
            var group = new AppGroup { Name = "Finance", Label = "Finance apps" };
            group.Apps.Add(new AppRef { Ref = "Ledger" });
            container.AppGroups.Add(group);
            var loader = new ResourceContainerLoader(null);
            var saved = new XElement("Resources");

            // CreateXml fills the element it is given, and CreateFromXml fills the container it is
            // given, so the caller creates and owns both objects.
            loader.CreateXml(container, saved);
            var back = new ResourceContainer();
            loader.CreateFromXml(saved, back);

            // Assert.Single also fails if the group is written or read more than once.
            var backGroup = Assert.Single(back.AppGroups);
            Assert.Equal("Finance", backGroup.Name);
            Assert.Equal("Ledger", Assert.Single(backGroup.Apps).Ref);
        }
    }
}
