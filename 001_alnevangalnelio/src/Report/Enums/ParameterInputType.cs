/*
 * The input kind used to edit a report parameter; Default is the zero value.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ParameterInputType
    {
        Default,
        Text,
        Date,
        Number,
        Integer,
        Lookup,
        ContactSingle,
        CompanySingle,
        EntitySingle
    }
}
