/*
 * Wraps a list of queue Items, which starts as an empty list, not null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.queue;

public class Current
{
    public List<Item> Items { get; set; }
    public Current()
    {
        Items = new List<Item>();
    }
}
