/*
 * Round-trips a permission through PermissionLoader's XML writer and reader, checking that an Or
 * operator and the permission it chains to come back when written as a view permission.
 */
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class PermissionLoaderTests
    {
        [Fact]
        public void AViewPermissionWithAnOrPermissionLoadsBackWithItsChain()
        {
            // As ControlLoader writes a control's view permission.
            var loader = new PermissionLoader();
            var permission = new Permission { Name = "Edit", Operator = PermissionOperator.Or, OperatorPermission = new Permission { Name = "Admin" } };

            // CreateXml with PermissionXml.ViewPermission produces the element that CreateFromXml
            // reads, so the chained Admin permission has to be written nested and read back as
            // OperatorPermission.
            Permission back = loader.CreateFromXml(loader.CreateXml(permission, PermissionXml.ViewPermission));

            Assert.Equal(PermissionOperator.Or, back.Operator);
            Assert.Equal("Admin", back.OperatorPermission.Name);
        }
    }
}
