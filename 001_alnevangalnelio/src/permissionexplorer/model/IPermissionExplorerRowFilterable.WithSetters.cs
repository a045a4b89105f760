/*
 * The text fields a permission explorer row can be filtered on: folder name and path, contact,
 * company, group, inheritance and role.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
    public interface IPermissionExplorerRowFilterable
    {
        string FolderName { get; set; }

        string FolderPath { get; set; }

        string ContactName { get; set; }

        string CompanyName { get; set; }

        string GroupName { get; set; }

        string Inheritance { get; set; }

        string RoleName { get; set; }
    }
}
