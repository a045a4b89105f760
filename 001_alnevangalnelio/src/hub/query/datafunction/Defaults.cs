/*
 * Declares the data functions for budget and cost items. Each one wraps a property collection and
 * gets a fixed name through its base constructor. The two item-current types share one pattern: at
 * construction they set a cost unit and a total-value attribute name. When their properties are
 * set, they resolve six item attributes, each from stored nested properties or from built-in
 * defaults named in their nested Defaults class. The total types expose a cost unit name or a
 * filter and turn it into a ParameterCollection that is built on first request and then cached.
 * Fluent setters write to Properties and return the instance so that calls can be chained.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query.datafunction
{
	/// <summary>
	/// Budget variant of the current-item data function. The cost variant below has the same
	/// structure and differs only in its literals and the attribute names it takes from its own
	/// Defaults.
	/// </summary>
	public class BudgetItemCurrentDataFunction
	: ItemCurrentDataFunction<BudgetItemCurrentDataFunction>
    {
		public BudgetItemCurrentDataFunction() : base("BudgetItemCurrent")
		{
			// Both constructors apply the same cost unit and attribute name. In the
			// PropertyCollection overload these calls run after base(properties), so these values
			// are set after anything loaded from the stored collection.
			CostUnitName("BudgetCurrent");
			AttributeName(Defaults.TotalValueAttributeName);
		}

        public BudgetItemCurrentDataFunction(PropertyCollection properties) : base(properties)
		{
			CostUnitName("BudgetCurrent");
			AttributeName(Defaults.TotalValueAttributeName);
		}

        /// <summary>
        /// Resolves each of the six item attributes the same way. A nested property collection
        /// stored under the attribute's key wins. Only when that entry is absent is a default
        /// built, with a fixed type and a BudgetCurrent-prefixed attribute name. The base hook is
        /// called first, before any of these fields are assigned.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var qProps = Properties.Properties(Names.Quantity);
            if (qProps != null)
            {
                _quantity = new ItemCurrentAttribute(qProps);
            }
            else
            {
                // Default case: a collection with no Quantity entry yields a Decimal attribute
                // named BudgetCurrentQuantity.
                _quantity = new ItemCurrentAttribute(Names.Quantity)
                    .AttributeType(entity.AttributeType.Decimal)
                    .AttributeName(Defaults.QuantityAttributeName);
            }

            var uvProps = Properties.Properties(Names.UnitValue);
            if (uvProps != null)
            {
                _unitValue = new ItemCurrentAttribute(uvProps);
            }
            else
            {
                _unitValue = new ItemCurrentAttribute(Names.UnitValue)
                    .AttributeType(entity.AttributeType.Decimal)
                    .AttributeName(Defaults.UnitValueAttributeName);
            }

            var tvProps = Properties.Properties(Names.TotalValue);
            if (tvProps != null)
            {
                _totalValue = new ItemCurrentAttribute(tvProps);
            }
            else
            {
                _totalValue = new ItemCurrentAttribute(Names.TotalValue)
                    .AttributeType(entity.AttributeType.Decimal)
                    .AttributeName(Defaults.TotalValueAttributeName);
            }

            var uomProps = Properties.Properties(Names.UnitOfMeasurement);
            if (uomProps != null)
            {
                _unitOfMeasurement = new ItemCurrentAttribute(uomProps);
            }
            else
            {
                // Unit of measurement is the only attribute defaulted to String; the other five
                // default to Decimal.
                _unitOfMeasurement = new ItemCurrentAttribute(Names.UnitOfMeasurement)
                    .AttributeType(entity.AttributeType.String)
                    .AttributeName(Defaults.UnitOfMeasurementAttributeName);
            }

            var trProps = Properties.Properties(Names.TaxRate);
            if (trProps != null)
            {
                _taxRate = new ItemCurrentAttribute(trProps);
            }
            else
            {
                _taxRate = new ItemCurrentAttribute(Names.TaxRate)
                    .AttributeType(entity.AttributeType.Decimal)
                    .AttributeName(Defaults.TaxRateAttributeName);
            }

            var taProps = Properties.Properties(Names.TaxAmount);
            if (taProps != null)
            {
                _taxAmount = new ItemCurrentAttribute(taProps);
            }
            else
            {
                _taxAmount = new ItemCurrentAttribute(Names.TaxAmount)
                    .AttributeType(entity.AttributeType.Decimal)
                    .AttributeName(Defaults.TaxAmountAttributeName);
            }
        }


        /// <summary>
        /// Attribute names used by the defaults above. BudgetItemCurrent and Current repeat the
        /// literals the constructors pass, and every attribute name carries the BudgetCurrent
        /// prefix.
        /// </summary>
        public static class Defaults 
		{
			public const string BudgetItemCurrent = "BudgetItemCurrent";
			public const string Current = "BudgetCurrent";
			public const string QuantityAttributeName = "BudgetCurrentQuantity";
			public const string UnitValueAttributeName = "BudgetCurrentUnitValue";
			public const string TotalValueAttributeName = "BudgetCurrentTotalValue";
			public const string TaxRateAttributeName = "BudgetCurrentTaxRate";
			public const string TaxAmountAttributeName = "BudgetCurrentTaxAmount";
			public const string UnitOfMeasurementAttributeName = "BudgetCurrentUnitOfMeasurement";
			/// <summary>
			/// Aliases the total-value name, which is also the attribute name both constructors
			/// apply.
			/// </summary>
			public const String AttributeName = Defaults.TotalValueAttributeName;
		}
	}

	/// <summary>
	/// Identified only by its fixed name; it adds no properties and does not override Parameters.
	/// </summary>
	public class BudgetItemsTotalDataFunction
	: DataFunction<BudgetItemsTotalDataFunction>
    {
		public BudgetItemsTotalDataFunction() : base(Names.BudgetItemsTotal) { }

        public BudgetItemsTotalDataFunction(PropertyCollection properties) : base(properties) { }

        private static class Names
		{
			public const String BudgetItemsTotal = "BudgetItemsTotal";
		}
	}

	public class BudgetItemTotalDataFunction
	: DataFunction<BudgetItemTotalDataFunction>
	{
		/// <summary>
		/// Cached parameter list; null until Parameters() is first called.
		/// </summary>
		private ParameterCollection _parameters;

		public String CostUnitName()
		{
			return Properties.String(Names.CostUnitName);
		}

		public BudgetItemTotalDataFunction CostUnitName(String costUnitName)
		{
			Properties.String(Names.CostUnitName, costUnitName);
			return this;
		}

		/// <summary>
		/// Builds a one-entry list on the first call, pairing the CostUnitName key with the value
		/// stored at that moment, and returns that same instance afterward. A cost unit name set
		/// after the first call is therefore not reflected. Example: CostUnitName("X") followed by
		/// Parameters() yields one parameter, CostUnitName = X.
		/// </summary>
		public override ParameterCollection Parameters()
		{
			if (_parameters == null)
			{
				_parameters = new ParameterCollection();
				_parameters.Add(new Parameter(Names.CostUnitName, CostUnitName()));
			}
			return _parameters;
		}

		public BudgetItemTotalDataFunction() : base(Names.BudgetItemTotal) { }

		public BudgetItemTotalDataFunction(PropertyCollection properties) : base(properties) { }

		private static class Names
		{
			public const String BudgetItemTotal = "BudgetItemTotal";
			public const String CostUnitName = "CostUnitName";
		}
	}

	/// <summary>
	/// Cost variant of the current-item data function, using CostCurrent-prefixed names from its
	/// own Defaults.
	/// </summary>
	public class CostItemCurrentDataFunction
	: ItemCurrentDataFunction<CostItemCurrentDataFunction>
    {
		public CostItemCurrentDataFunction() : base("CostItemCurrent")
		{
			// As in the budget variant, these values are set after base(properties) has run in the
			// loading constructor.
			CostUnitName("CostCurrent");
			AttributeName(Defaults.TotalValueAttributeName);
		}

        public CostItemCurrentDataFunction(PropertyCollection properties) : base(properties)
		{
			CostUnitName("CostCurrent");
			AttributeName(Defaults.TotalValueAttributeName);
		}

		/// <summary>
		/// Same resolution as the budget variant: stored nested properties for an attribute take
		/// precedence, otherwise a typed default named from this class's Defaults is built.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var qProps = Properties.Properties(Names.Quantity);
			if(qProps != null)
            {
				_quantity = new ItemCurrentAttribute(qProps);
            }
            else
            {
				_quantity = new ItemCurrentAttribute(Names.Quantity)
					.AttributeType(entity.AttributeType.Decimal)
					.AttributeName(Defaults.QuantityAttributeName);
			}

			var uvProps = Properties.Properties(Names.UnitValue);
			if (uvProps != null)
			{
				_unitValue = new ItemCurrentAttribute(uvProps);
			}
			else
			{
				_unitValue = new ItemCurrentAttribute(Names.UnitValue)
					.AttributeType(entity.AttributeType.Decimal)
					.AttributeName(Defaults.UnitValueAttributeName);
			}

			var tvProps = Properties.Properties(Names.TotalValue);
			if (tvProps != null)
			{
				_totalValue = new ItemCurrentAttribute(tvProps);
			}
			else
			{
				_totalValue = new ItemCurrentAttribute(Names.TotalValue)
					.AttributeType(entity.AttributeType.Decimal)
					.AttributeName(Defaults.TotalValueAttributeName);
			}

			var uomProps = Properties.Properties(Names.UnitOfMeasurement);
			if (uomProps != null)
			{
				_unitOfMeasurement = new ItemCurrentAttribute(uomProps);
			}
			else
			{
				_unitOfMeasurement = new ItemCurrentAttribute(Names.UnitOfMeasurement)
					.AttributeType(entity.AttributeType.String)
					.AttributeName(Defaults.UnitOfMeasurementAttributeName);
			}

			var trProps = Properties.Properties(Names.TaxRate);
			if (trProps != null)
			{
				_taxRate = new ItemCurrentAttribute(trProps);
			}
			else
			{
				_taxRate = new ItemCurrentAttribute(Names.TaxRate)
					.AttributeType(entity.AttributeType.Decimal)
					.AttributeName(Defaults.TaxRateAttributeName);
			}

			var taProps = Properties.Properties(Names.TaxAmount);
			if (taProps != null)
			{
				_taxAmount = new ItemCurrentAttribute(taProps);
			}
			else
			{
				_taxAmount = new ItemCurrentAttribute(Names.TaxAmount)
					.AttributeType(entity.AttributeType.Decimal)
					.AttributeName(Defaults.TaxAmountAttributeName);
			}
		}

		/// <summary>
		/// Cost counterparts of the budget defaults; every attribute name carries the CostCurrent
		/// prefix.
		/// </summary>
		public static class Defaults
		{
			public const string CostItemCurrent = "CostItemCurrent";
			public const string Current = "CostCurrent";
			public const string QuantityAttributeName = "CostCurrentQuantity";
			public const string UnitValueAttributeName = "CostCurrentUnitValue";
			public const string TotalValueAttributeName = "CostCurrentTotalValue";
			public const string TaxRateAttributeName = "CostCurrentTaxRate";
			public const string TaxAmountAttributeName = "CostCurrentTaxAmount";
			public const string UnitOfMeasurementAttributeName = "CostCurrentUnitOfMeasurement";
			public const String AttributeName = Defaults.TotalValueAttributeName;
		}

	}

	/// <summary>
	/// Stores a target attribute name and a cost entity definition type; neither is turned into
	/// parameters here.
	/// </summary>
	public class CostItemsAttributeTotalDataFunction
	: DataFunction<CostItemsAttributeTotalDataFunction>
    {
		public String TargetAttributeName()
		{
			return Properties.String(Names.TargetAttributeName);
		}

		public CostItemsAttributeTotalDataFunction TargetAttributeName(string targetAttributeName)
		{
			Properties.String(Names.TargetAttributeName, targetAttributeName);
			return this;
		}

		public CostEntityDefType EntityDefType()
		{
			// Falls back to ExpenseItem when no entity definition type has been stored.
			return Properties.EnumOrDefault(Names.EntityDefType, CostEntityDefType.ExpenseItem);
		}

		public CostItemsAttributeTotalDataFunction EntityDefType(CostEntityDefType entityDefType)
		{
			Properties.Enum(Names.EntityDefType, entityDefType);
			return this;
		}

		public CostItemsAttributeTotalDataFunction() : base(Names.CostItemsAttributeTotal) { }

		public CostItemsAttributeTotalDataFunction(PropertyCollection properties) : base(properties) { }

		private static class Names
		{
			public const String CostItemsAttributeTotal = "CostItemsAttributeTotal";
			public const String TargetAttributeName = "TargetAttributeName";
			public const String EntityDefType = "EntityDefType";
		}
	}

	/// <summary>
	/// Name-only data function with no properties of its own; the two classes below follow the same
	/// shape.
	/// </summary>
	public class CostItemsNonTaxTotalDataFunction
	: DataFunction<CostItemsNonTaxTotalDataFunction>
    {
		public CostItemsNonTaxTotalDataFunction() : base(Names.CostItemsNonTaxTotal) { }

        public CostItemsNonTaxTotalDataFunction(PropertyCollection properties) : base(properties) { }

		private static class Names
		{
			public const String CostItemsNonTaxTotal = "CostItemsNonTaxTotal";
		}
	}

	public class CostItemsTaxTotalDataFunction
	: DataFunction<CostItemsTaxTotalDataFunction>
    {
		public CostItemsTaxTotalDataFunction() : base(Names.CostItemsTaxTotal) { }

        public CostItemsTaxTotalDataFunction(PropertyCollection properties) : base(properties) { }

		private static class Names
		{
			public const String CostItemsTaxTotal = "CostItemsTaxTotal";
		}
	}

	public class CostItemsTotalDataFunction
	: DataFunction<CostItemsTotalDataFunction>
    {
		public CostItemsTotalDataFunction() : base(Names.CostItemsTotal) { }

        public CostItemsTotalDataFunction(PropertyCollection properties) : base(properties) { }

		private static class Names
		{
			public const String CostItemsTotal = "CostItemsTotal";
		}
	}

	/// <summary>
	/// Total over cost items restricted by a Filter, whose attribute name and values become the
	/// query parameters.
	/// </summary>
	[Bindable(true)]
	public class CostItemsTotalWithFilterDataFunction
	: DataFunction<CostItemsTotalWithFilterDataFunction>
    {
        #region Properties

		/// <summary>
		/// Typed view of the nested Filter properties, kept in step by Filter(filter) and
		/// onPropertiesSet.
		/// </summary>
		private Filter _filter;
		private ParameterCollection _parameters;

        [Bindable(true)]
        public Filter Filter()
        {
            return _filter;
        }

        public CostItemsTotalWithFilterDataFunction Filter(Filter filter)
        {
            _filter = filter;
            // Stores the filter's properties under the Filter key so the filter can be rebuilt on
            // load. A null filter clears the field and passes null for the nested entry.
            Properties.Properties(Names.Filter, filter?.Properties);

            return this;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Built once and cached. If no filter is set at the first call, the cached list stays
        /// empty even after a filter is assigned later. With a filter, it holds two entries,
        /// AttributeName and Values, read from the filter at that moment.
        /// </summary>
        public override ParameterCollection Parameters()
        {
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();

                if (_filter != null)
                {
                    _parameters.Add(new Parameter("AttributeName", _filter.AttributeName()));
                    
                    _parameters.Add(new Parameter("Values", _filter.Values()));
                }
            }

            return _parameters;
        }
		#endregion Overrides

		#region Construction

        public CostItemsTotalWithFilterDataFunction() : base(Names.CostItemsTotalWithFilter) { }

		public CostItemsTotalWithFilterDataFunction(PropertyCollection properties) : base(properties) { }

		#endregion Construction

		#region Overrides

        /// <summary>
        /// Rebuilds the typed filter from the nested Filter entry. When that entry is missing, the
        /// existing field is left unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
			var properties = Properties.Properties(Names.Filter);

			if (properties != null)
			{
				_filter = new Filter(properties);
			}
        }

        #endregion Overrides

		#region Inner Classes

		private static class Names
		{
			public const string CostItemsTotalWithFilter = "CostItemsTotalWithFilter";
            public const string Filter = "Filter";
        }

		#endregion Inner Classes
	}

	/// <summary>
	/// Same shape as the budget item total: a stored cost unit name exposed as a single cached
	/// parameter.
	/// </summary>
	public class CostItemTotalDataFunction
	: DataFunction<CostItemTotalDataFunction>
    {
		private ParameterCollection _parameters;
        
		public String CostUnitName()
		{
			return Properties.String(Names.CostUnitName);
		}

		public CostItemTotalDataFunction CostUnitName(String costUnitName)
		{
			Properties.String(Names.CostUnitName, costUnitName);
			return this;
		}

		/// <summary>
		/// As with the budget item total, the cost unit name is captured on the first call only.
		/// </summary>
		public override ParameterCollection Parameters()
		{
			if (_parameters == null)
			{
				_parameters = new ParameterCollection();
				_parameters.Add(new Parameter(Names.CostUnitName, CostUnitName()));
			}
			return _parameters;
		}

		public CostItemTotalDataFunction() : base(Names.CostItemTotal) { }

		public CostItemTotalDataFunction(PropertyCollection properties) : base(properties) { }

		private static class Names
		{
			public const String CostItemTotal = "CostItemTotal";
			public const String CostUnitName = "CostUnitName";
		}
	}
}
