/*
 * Turns internal permission explorer rows into display rows, given the repository of lookup tables
 * and the labels used for inheritance text.
 */
using alnevan.galnelio.permissionexplorer.model;
using alnevan.galnelio.permissionexplorer.repository;
using System.Collections.Generic;

namespace alnevan.galnelio.permissionexplorer
{
    public interface IDisplayNameResolver
    {
        IEnumerable<PermissionExplorerRow> ResolveDisplayNames(IEnumerable<PermissionExplorerRowInternal> rows, IPermissionExplorerRepository repository, InheritanceLabels displayLabels);
    }
}
