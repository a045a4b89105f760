/*
 * Kinds a parsed expression can take, from composite and path forms to literals and context
 * lookups such as contact, domain or view.
 */
namespace alnevan.galnelio.hub.expression
{
    public enum ParsedExpressionType
    {
        Composite,
        Path,
        PathVariable,
        Variable,
        String,
        Date,
        DateTime,
        Contact,
        Company,
        Text,
        Setting,
        EventSource,
        Domain,
        Partition,
        CostSetting,
        View,
        Context,
        Environment,
        ApprovalDocument,
        Entity
    }
}
