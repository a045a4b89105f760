/*
 * Options for listing, with paths, sorts, a condition and linked partition ids. The collection
 * getters never return null, so callers can enumerate them without checks.
 */
namespace alnevan.galnelio.kpi.domain.allocations;

using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.sorting;
using System.Collections.Generic;
using System.Linq;

public class ListOptions
{
    private IEnumerable<string> _paths;
    private IEnumerable<Sort> _sorts;
    private IEnumerable<long> _linkedPartitionIds;

    public IEnumerable<string> Paths
    {
        // A null or unset field reads as an empty sequence. Assigning null is allowed and reads
        // back as empty.
        get =>  _paths ?? Enumerable.Empty<string>();
        set => _paths = value;
    }

    public IEnumerable<Sort> Sorts
    {
        get => _sorts ?? Enumerable.Empty<Sort>();
        set => _sorts = value;
    }

    public Condition Condition { get; set; }
    
    public IEnumerable<long> LinkedPartitionIds
    {
        get => _linkedPartitionIds ?? Enumerable.Empty<long>();
        set => _linkedPartitionIds = value;
    }
}
