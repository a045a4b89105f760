/*
 * Selects internal permission explorer rows using a filterable row, sort arguments and an integer
 * row limit.
 */
using alnevan.galnelio.permissionexplorer.model;
using System.Collections.Generic;

namespace alnevan.galnelio.permissionexplorer
{
    public interface IFilteringEngine
    {
        IEnumerable<PermissionExplorerRowInternal> ApplyFilter(
            IPermissionExplorerRowFilterable filter,
            SortArgs sortArgs,
            int rowLimit);
    }
}
