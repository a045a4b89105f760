/*
 * Carries an array of runEntity results together with three integers: Count, Skipped and Taken.
 */
using alnevan.galnelio.kpi.domain.apps.activities;

namespace alnevan.galnelio.kpi.domain.query;

public class QueryResult
{
    public int Count { get; set; }
    public runEntity[] Entities { get; set; }
    public int Skipped { get; set; }
    public int Taken { get; set; }
}
