/*
 * Pairs a LogInfo with a Query as one settable options object.
 */
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.query;

namespace alnevan.galnelio.kpi.domain.query;

public class QueryExtractOptions
{
    public LogInfo LogInfo { get; set; }
    public Query Query { get; set; }
}
