/*
 * A permission explorer row that exposes its folder entity id as a long.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
    public interface IPermissionExplorerRow
    {
        long FolderEntityId { get; set; }
    }
}
