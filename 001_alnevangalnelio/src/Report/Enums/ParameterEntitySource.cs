/*
 * Where a report parameter's entity comes from; Default is zero.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ParameterEntitySource
    {
        Default,
        EntityDef,
        Query
    }
}
