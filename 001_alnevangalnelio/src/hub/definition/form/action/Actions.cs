/*
 * Supplies action name strings whose values equal their identifiers through nameof, so renaming a
 * constant also changes its text.
 */
namespace alnevan.galnelio.hub.definition.form.action;

/// <summary>
/// Provide text for shared visual element/action name/types
/// </summary>
public static class Actions
{
    public const string Assertion = nameof(Assertion);

    public const string BidLevelingExport = nameof(BidLevelingExport);

    public const string CashflowForecast = nameof(CashflowForecast);

    public const string CapitalPlanning = nameof(CapitalPlanning);

    public const string EarnedValue = nameof(EarnedValue);

    public const string Event = nameof(Event);

    public const string Item = nameof(Item);

    /// <summary>
    /// Item is a prefix of Items, which is a prefix of ItemsAssertion, so only whole-string
    /// comparison keeps these three apart.
    /// </summary>
    public const string Items = nameof(Items);

    public const string ItemsAssertion = nameof(ItemsAssertion);

    public const string Map = nameof(Map);

    public const string Print = nameof(Print);

    public const string Refresh = nameof(Refresh);

    /// <summary>
    /// Same text as LegacySaveOperationXml.Save.
    /// </summary>
    public const string Save = nameof(Save);

    public const string StepTo = nameof(StepTo);

    public const string Variables = nameof(Variables);
}
