/*
 * Defines a bindable budget-summary visual whose only setting of its own is a nullable Path
 * string, stored under the Path key.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

[Bindable(true)]
public class BudgetSummary : Visual<BudgetSummary>
{
    public override string Type => Names.BudgetSummary;

    public BudgetSummary() : base(Names.BudgetSummary)
    {
    }

    public BudgetSummary(PropertyCollection properties) : base(properties)
    {
    }

    [Bindable(true)]
    [PathEditor]
    public string? Path()
    {
        return Properties.String(Names.Path);
    }

    /// <summary>
    /// The parameter is called name but is written to Path, and null is passed through to the
    /// collection.
    /// </summary>
    public BudgetSummary Path(string? name)
    {
        Properties.String(Names.Path, name);

        return this;
    }

    private static class Names
    {
        public const string BudgetSummary = nameof(BudgetSummary);
        public const string Path = nameof(Path);
    }
}
