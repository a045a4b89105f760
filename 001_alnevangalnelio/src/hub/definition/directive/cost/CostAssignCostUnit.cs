/*
 * Cost operation named "AssignCostUnit" that assigns a cost unit at a path. Each figure (unit of
 * measure, quantity, unit price, total value, tax amount, tax rate) can be given both as a fixed
 * value and as a string expression, each in its own property. It also carries a status path and
 * the entity type that path refers to. Every setter writes into the inherited property collection
 * and returns this object, so settings chain.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	[Bindable(true)]
	public class CostAssignCostUnit : CostOperation
	{
		/// <summary>
		/// Some keys live here, while StatusPath, StatusEntityType and the expression keys are
		/// inline literals. Either way these strings are what stored definitions contain, so a
		/// renamed key stops matching properties stored under the old one.
		/// </summary>
		protected static class Names
		{
			public const string AssignCostUnit = "AssignCostUnit";

			public const string Path = "Path";
			public const string CostUnit = "CostUnit";
			public const string Quantity = "Quantity";
			public const string UnitPrice = "UnitPrice";
			public const string UnitOfMeasure = "UnitOfMeasure";
			public const string TaxAmount = "TaxAmount";
			public const string TaxRate = "TaxRate";
			public const string TotalValue = "TotalValue";
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return this.Properties.String(Names.Path);
		}

		public CostAssignCostUnit Path(string value)
		{
			this.Properties.String(Names.Path, value);
			return this;
		}

		[Bindable(true)]
		[CostUnitEditor]
		public string CostUnit()
		{
			return this.Properties.String(Names.CostUnit);
		}

		public CostAssignCostUnit CostUnit(string value)
		{
			this.Properties.String(Names.CostUnit, value);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string StatusPath()
		{
			return this.Properties.String("StatusPath");
		}

		public CostAssignCostUnit StatusPath(string value)
		{
			this.Properties.String("StatusPath", value);
			return this;
		}

		[Bindable(true)]
		public EntityType StatusEntityType()
		{
			// EnumOrDefault receives EntityType.Document as its default, so an unset status entity
			// type reads as Document.
			return this.Properties.EnumOrDefault("StatusEntityType", EntityType.Document);
		}

		public CostAssignCostUnit StatusEntityType(EntityType entityType)
		{
			this.Properties.Enum("StatusEntityType", entityType);
			return this;
		}

		[Bindable(true)]
		public string UnitOfMeasure()
		{
			return this.Properties.String(Names.UnitOfMeasure);
		}

		public CostAssignCostUnit UnitOfMeasure(string value)
		{
			this.Properties.String(Names.UnitOfMeasure, value);
			return this;
		}

		[Bindable(true)]
		public decimal? Quantity()
		{
			// DecimalOrDefault is called with no explicit default and returns decimal?, so callers
			// must handle an unset quantity. The same holds for the other numeric getters.
			return this.Properties.DecimalOrDefault(Names.Quantity);
		}

		public CostAssignCostUnit Quantity(decimal? value)
		{
			// The setter takes decimal?, so a caller may pass null. How null is stored is up to
			// PropertyCollection.Decimal.
			this.Properties.Decimal(Names.Quantity, value);
			return this;
		}

		[Bindable(true)]
		public decimal? UnitPrice()
		{
			return this.Properties.DecimalOrDefault(Names.UnitPrice);
		}

		public CostAssignCostUnit UnitPrice(decimal? value)
		{
			this.Properties.Decimal(Names.UnitPrice, value);
			return this;
		}

		[Bindable(true)]
		public decimal? TotalValue()
		{
			return this.Properties.DecimalOrDefault(Names.TotalValue);
		}

		public CostAssignCostUnit TotalValue(decimal? value)
		{
			this.Properties.Decimal(Names.TotalValue, value);
			return this;
		}

		[Bindable(true)]
		public decimal? TaxAmount()
		{
			return this.Properties.DecimalOrDefault(Names.TaxAmount);
		}

		public CostAssignCostUnit TaxAmount(decimal? value)
		{
			this.Properties.Decimal(Names.TaxAmount, value);
			return this;
		}

		[Bindable(true)]
		public decimal? TaxRate()
		{
			return this.Properties.DecimalOrDefault(Names.TaxRate);
		}

		public CostAssignCostUnit TaxRate(decimal? value)
		{
			this.Properties.Decimal(Names.TaxRate, value);
			return this;
		}
		[Bindable(true)]
		public string UnitOfMeasureExpression()
		{
			return this.Properties.String("UnitOfMeasureExpression");
		}

		public CostAssignCostUnit UnitOfMeasureExpression(string value)
		{
			this.Properties.String("UnitOfMeasureExpression", value);
			return this;
		}
		[Bindable(true)]
		[ExpressionEditor]
		public string QuantityExpression()
		{
			return this.Properties.String("QuantityExpression");
		}

		public CostAssignCostUnit QuantityExpression(string expression)
		{
			this.Properties.String("QuantityExpression", expression);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string UnitPriceExpression()
		{
			return this.Properties.String("UnitPriceExpression");
		}

		public CostAssignCostUnit UnitPriceExpression(string expression)
		{
			this.Properties.String("UnitPriceExpression", expression);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string TotalValueExpression()
		{
			return this.Properties.String("TotalValueExpression");
		}

		public CostAssignCostUnit TotalValueExpression(string expression)
		{
			this.Properties.String("TotalValueExpression", expression);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string TaxRateExpression()
		{
			return this.Properties.String("TaxRateExpression");
		}

		public CostAssignCostUnit TaxRateExpression(string expression)
		{
			this.Properties.String("TaxRateExpression", expression);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string TaxAmountExpression()
		{
			return this.Properties.String("TaxAmountExpression");
		}

		public CostAssignCostUnit TaxAmountExpression(string expression)
		{
			this.Properties.String("TaxAmountExpression", expression);
			return this;
		}
		
		/// <summary>
		/// Names.AssignCostUnit must equal the literal CostOperationCollection switches on
		/// ("AssignCostUnit") for stored entries to load back as this class.
		/// </summary>
		public CostAssignCostUnit() : base(Names.AssignCostUnit)
		{
		}

		/// <summary>
		/// Used by CostOperationCollection to rebuild this operation from stored properties.
		/// </summary>
		public CostAssignCostUnit(PropertyCollection properties) : base(properties)
		{
		}
	}
}
