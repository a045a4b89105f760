/*
 * Turns internal explorer rows, which carry numeric keys, into display rows by looking up each key
 * in its own repository name table. It also picks an inheritance label from the row's Override
 * flag. The Select is lazy, so the lookups run only when the result is enumerated, against the
 * repository's tables at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.permissionexplorer.model;
using alnevan.galnelio.permissionexplorer.repository;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.permissionexplorer
{
    public class DisplayNameResolver : IDisplayNameResolver
    {
        public IEnumerable<PermissionExplorerRow> ResolveDisplayNames(IEnumerable<PermissionExplorerRowInternal> rows,
            IPermissionExplorerRepository repository,
            InheritanceLabels displayLabels)
            => rows.Select(r => new PermissionExplorerRow
            {
                FolderEntityId = r.FolderEntityId,
                FolderName = repository.FolderNames[r.FolderNumber],
                FolderPath = repository.FolderPaths[r.FolderPathNumber],
                ContactName = repository.ContactNames[r.ContactNumber],
                CompanyName = repository.CompanyNames[r.CompanyNumber],
                GroupName = repository.GroupNames[r.GroupNumber],
                Inheritance = r.Override ? displayLabels.Overridden : displayLabels.Inherited,
                RoleName = repository.RoleNames[r.RoleNumber]
            });
    }
}
