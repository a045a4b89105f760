/*
 * Project-level row that keeps its Id, currency code and rate to the domain currency in its
 * property collection. Its name comes from Types.Project, which CreateRow matches when rebuilding
 * rows.
 */
namespace alnevan.galnelio.cost.costbreakdown {
  public class CostBreakdownProjectRow : CostBreakdownRow {
    public static class Names {
      public const string Project = "Project";
      /// <summary>
      /// The project Id is stored under the key "PartitionId", not "Id", so it is kept apart from
      /// the base row's Id key.
      /// </summary>
      public const string Id = "PartitionId";
      public const string CurrencyCode = "CurrencyCode";
      public const string CurrencyRateToDomain = "CurrencyRateToDomain";
    }
    public long Id() => Properties.Long(Names.Id);

    public CostBreakdownProjectRow Id(long id) {
      Properties.Long(Names.Id, id);
      return this;
    }

    public string CurrencyCode() => Properties.String(Names.CurrencyCode);

    public CostBreakdownProjectRow CurrencyCode(string currencyCode) {
      Properties.String(Names.CurrencyCode, currencyCode);
      return this;
    }

    /// <summary>
    /// An unset rate reads as 1.0 rather than 0; for example, a freshly constructed row returns
    /// 1.0.
    /// </summary>
    public decimal CurrencyRateToDomain() => Properties.DecimalOrDefault(Names.CurrencyRateToDomain, 1.0m).GetValueOrDefault();

    public CostBreakdownProjectRow CurrencyRateToDomain(decimal rate) {
      Properties.Decimal(Names.CurrencyRateToDomain, rate);
      return this;
    }

    public CostBreakdownProjectRow() : base(CostBreakdownRow.Types.Project.ToString()) { }

    public CostBreakdownProjectRow(alnevan.galnelio.property.PropertyCollection properties) : base(properties) { }

    public override Types RowType() => CostBreakdownRow.Types.Project;

    protected override void onPropertiesSet() => base.onPropertiesSet();
  }
}
