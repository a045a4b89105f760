/*
 * Names cost unit values; None is zero, the default for unset fields.
 */
namespace alnevan.galnelio.hub.definition.import;

public enum CostUnitValueName
{
    None,

    Quantity,

    UnitValue,

    UnitOfMeasurement,

    TotalValue,

    TaxAmount,

    TaxRate
}
