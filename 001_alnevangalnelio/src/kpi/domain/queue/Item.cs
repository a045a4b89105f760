/*
 * Flat record of one queue entry: id, type, user name, queue time, status, and seconds spent
 * queued and processing.
 */
using System;

namespace alnevan.galnelio.kpi.domain.queue;

public class Item
{
    public long id { get; set; }
    public string type { get; set; }
    public string userName { get; set; }
    public DateTime queuedOn { get; set; }
    public string status { get; set; }
    public int secondsQueued { get; set; }
    public int secondsSpentProcessing { get; set; }
}
