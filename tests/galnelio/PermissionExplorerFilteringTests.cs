/*
 * Loads a small permission data set into PermissionExplorerRepository, filters it with
 * FilteringEngine by contact name and inheritance, and resolves the remaining row's numbers to
 * display names. Folders, users, groups and roles point to the name and path tables by number, and
 * the assignment maps join folder and user to groups, and folder and group to roles.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using alnevan.galnelio.permissionexplorer;
using alnevan.galnelio.permissionexplorer.model;
using alnevan.galnelio.permissionexplorer.repository;
using Xunit;

namespace Program.Tests.galnelio
{
    public class PermissionExplorerFilteringTests
    {
        [Fact]
        public void AContactAndAnInheritanceFilterLeaveTheRowsOfThatContactInheritedFromAParentFolder()
        {
            // Ann's group (1) has its own role on Drawings; Bob's and Cy's group (2) has one only on Projects, Drawings' parent.
            var data = new PermissionExplorerData
            {
                FolderNames = { { 1, "Projects" }, { 2, "Drawings" } },
                FolderPaths = { { 1, "/Projects" }, { 2, "/Projects/Drawings" } },
                ContactNames = { { 1, "Ann" }, { 2, "Bob" }, { 3, "Cy" } },
                CompanyNames = { { 1, "Acme" } },
                GroupNames = { { 1, "Designers" }, { 2, "Viewers" } },
                RoleNames = { { 1, "Reader" }, { 2, "Editor" } },
                Folders =
                {
                    { 10, new FolderInfo { Id = 10, NameNumber = 1, PathNumber = 1, ParentIds = { 10 }, UserIds = { 100, 101, 102 }, HasRoleAssigned = true } },
                    { 20, new FolderInfo { Id = 20, NameNumber = 2, PathNumber = 2, ParentIds = { 20, 10 }, HasRoleAssigned = true } },
                },
                Users =
                {
                    { 100, new UserInfo { UserId = 100, ContactNumber = 1, CompanyNumber = 1 } },
                    { 101, new UserInfo { UserId = 101, ContactNumber = 2, CompanyNumber = 1 } },
                    { 102, new UserInfo { UserId = 102, ContactNumber = 3, CompanyNumber = 1 } },
                },
                Groups = { { 1, new GroupInfo { GroupId = 1, NameNumber = 1 } }, { 2, new GroupInfo { GroupId = 2, NameNumber = 2 } } },
                GroupAssignments =
                {
                    { new GroupAssignmentKey(10, 100), new GroupAssignmentInfo { GroupIds = { 1 } } },
                    { new GroupAssignmentKey(10, 101), new GroupAssignmentInfo { GroupIds = { 2 } } },
                    { new GroupAssignmentKey(10, 102), new GroupAssignmentInfo { GroupIds = { 2 } } },
                },
                RoleAssignments =
                {
                    { new RoleAssignmentKey(10, 1), new RoleAssignmentInfo { RoleNumbers = { 1 } } },
                    { new RoleAssignmentKey(20, 1), new RoleAssignmentInfo { RoleNumbers = { 2 } } },
                    { new RoleAssignmentKey(10, 2), new RoleAssignmentInfo { RoleNumbers = { 1 } } },
                },
            };
            // The repository is built with null and then filled by Load with the data, a domain
            // key and partition 7.
            var repository = new PermissionExplorerRepository(null);
            repository.Load(data, "acme", 7);
            // These two labels are the texts shown for overridden and for inherited rows.
            var labels = new InheritanceLabels("Overridden", "Inherited");

            // The lowercase contact filter is expected to match the contact's capitalized name;
            // inheritance "inherit" keeps only inherited rows, which are sorted by folder path
            // ascending.
            var rows = new FilteringEngine(repository, labels, CultureInfo.InvariantCulture)
                .ApplyFilter(new PermissionExplorerRowFilter { ContactName = "bob", Inheritance = "inherit" }, new SortArgs { FieldName = FieldNames.FolderPath, Ascending = true }, 10);

            var row = Assert.Single(new DisplayNameResolver().ResolveDisplayNames(rows, repository, labels));
            // Group 2 holds role Reader on folder 10 only; folder 20 lists 10 among its ParentIds,
            // so this contact's row on Drawings is inherited from Projects. Group 1's own Editor
            // role on folder 20 belongs to another contact, and the third contact fails the name
            // filter, which leaves a single row.
            Assert.Equal(("/Projects/Drawings", "Bob", "Viewers", "Reader", "Inherited"), (row.FolderPath, row.ContactName, row.GroupName, row.RoleName, row.Inheritance));
        }
    }
}
