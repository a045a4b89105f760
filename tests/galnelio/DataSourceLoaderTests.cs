/*
 * Checks two data loaders. A DataSource keeps its App partition scope and permission name through
 * XML. A list of select auto numbers is written under the plural element name and read back with
 * its select path.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.permission;
using Xunit;

namespace Program.Tests.galnelio
{
    public class DataSourceLoaderTests
    {
        [Fact]
        public void AnAppScopeAndAPermissionComeBackThroughSaveAndLoad()
        {
            // The permission is given all four fields here, but only its name is compared after
            // loading.
            var dataSource = new DataSource { Name = "Orders", PartitionScope = PartitionScope.App, Permission = new Permission { Name = "ViewOrders", Operation = PermissionOperation.Unknown, Type = PermissionType.Operation, Mode = PermissionMode.Allow } };
            var loader = new DataSourceLoader();

            DataSource back = loader.CreateFromXml(loader.CreateXml(dataSource));

            Assert.Equal(PartitionScope.App, back.PartitionScope);
            Assert.Equal("ViewOrders", back.Permission?.Name);
        }

        [Fact]
        public void AListOfSelectAutoNumbersIsWrappedInThePluralName()
        {
            var loader = new DataSourceSelectAutoNumberLoader();

            // One item is enough to check both the wrapper name and that the list reads back to a
            // single entry.
            var listXml = loader.CreateListXml(new[] { new DataSourceSelectAutoNumber { DataSourceName = "Orders", FullSelectPath = "Order.Number" } });

            Assert.Equal("DataSourceSelectAutoNumbers", listXml.Name.LocalName);
            Assert.Equal("Order.Number", Assert.Single(loader.CreateListFromXml(listXml)).FullSelectPath);
        }
    }
}
