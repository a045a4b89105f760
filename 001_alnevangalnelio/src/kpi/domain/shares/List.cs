/*
 * Wraps the shares list, which the constructor starts as an empty list.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.shares;

public class List
{
    public List<Share> shares { get; set; }
    public List()
    {
        shares = new List<Share>();
    }
}
