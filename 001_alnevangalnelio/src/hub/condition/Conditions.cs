/*
 * String names of condition kinds, kept as constants so parsing and matching use one spelling.
 * Every value equals its constant name except VisualCondition, whose value is Visual, so code
 * comparing against definition text must use the value.
 */
namespace alnevan.galnelio.hub.condition {
  /// <summary>
  /// Being const, each value is copied into referencing assemblies at build time, so changing a
  /// string needs those assemblies rebuilt too.
  /// </summary>
  public static class Conditions {
    /// <summary>
    /// Grouped apart from the condition kind names below it.
    /// </summary>
    public const string Items = "Items";

    public const string AccessLevel = "AccessLevel";
    /// <summary>
    /// Under ordinal comparison these values are case-sensitive, so AllOf and allOf are different
    /// names.
    /// </summary>
    public const string AllOf = "AllOf";
    public const string AnyOf = "AnyOf";
    public const string Count = "Count";
    public const string NoneOf = "NoneOf";
    public const string ConfigurationData = "ConfigurationData";
    public const string Constant = "Constant";
    public const string Data = "Data";
    public const string Entity = "Entity";
    public const string Lineage = "Lineage";
    public const string Link = "Link";
    public const string LinkIn = "LinkIn";
    public const string Flag = "Flag";
    public const string Match = "Match";
    public const string Parameter = "Parameter";
    public const string Path = "Path";
    public const string PathedPartition = "PathedPartition";
    public const string Permission = "Permission";
    public const string TaskStatus = "TaskStatus";
    public const string Variable = "Variable";
    public const string WorkBreakdown = "WorkBreakdown";
    public const string WorkBreakdownSegmentValue = "WorkBreakdownSegmentValue";
    public const string HubPath = "HubPath";
    public const string Transport = "Transport";
    public const string Setting = "Setting";
    public const string Contact = "Contact";
    public const string Company = "Company";
    public const string AttributeState = "AttributeState";
    /// <summary>
    /// Renaming the constant leaves matching unchanged, but changing the Visual string alters what
    /// text matches.
    /// </summary>
    public const string VisualCondition = "Visual";
    public const string CostSetting = "CostSetting";
    public const string CurrencySetting = "CurrencySetting";
    public const string EnvironmentSetting = "EnvironmentSetting";
    public const string AccountData = "AccountData";
    public const string DataTag = "DataTag";
    public const string Share = "Share";
    public const string ReferenceEvaluation = "ReferenceEvaluation";
    public const string DomainSetting = "DomainSetting";
    public const string DefaultData = "DefaultData";
    public const string Worksheet = "Worksheet";
    public const string EntityFlow = "EntityFlow";
    public const string Expression = "Expression";
  }
}
