/*
 * Models item-current data functions whose result columns are described by ItemCurrentAttribute
 * objects, each holding an attribute name and a type that defaults to Decimal.
 * ItemCurrentDataFunction keeps one field per column; each setter stores the attribute in its
 * field and adds the attribute's property collection to this function's properties.
 * ItemCurrentDataFunction<T> re-declares every fluent setter to return T, which lets the budget
 * and cost variants chain their defaults in one expression. The query parameters carry only the
 * cost unit name.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.datafunction
{
    public class ItemCurrentAttribute : Propertied
    {
        public ItemCurrentAttribute(string name) : base(name) { }
        public ItemCurrentAttribute(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Returns Decimal when no type has been stored, so an attribute built by name alone reads
        /// as Decimal.
        /// </summary>
        public AttributeType AttributeType() { return Properties.EnumOrDefault<AttributeType>("AttributeType", entity.AttributeType.Decimal); }
        public ItemCurrentAttribute AttributeType(AttributeType attributeType) { Properties.Enum<AttributeType>("AttributeType", attributeType); return this; }
        public string AttributeName() { return Properties.String("AttributeName"); }
        public ItemCurrentAttribute AttributeName(string attributeName) { Properties.String("AttributeName", attributeName); return this; }
    }

    public class ItemCurrentDataFunction : DataFunction<ItemCurrentDataFunction>
    {
        #region fields
        protected ParameterCollection _parameters;
        /// <summary>
        /// Only the setters below assign these column fields; the PropertyCollection constructor
        /// leaves them null.
        /// </summary>
        protected ItemCurrentAttribute _quantity;
        protected ItemCurrentAttribute _unitValue;
        protected ItemCurrentAttribute _totalValue;
        protected ItemCurrentAttribute _unitOfMeasurement;

        protected ItemCurrentAttribute _taxRate;
        protected ItemCurrentAttribute _taxAmount;
        #endregion

        public ItemCurrentDataFunction(string name) : base(name)
        {
            // Every instance starts with an empty AttributeName; for an instance rebuilt from
            // stored properties, this call replaces any stored name.
            AttributeName(String.Empty);
        }

        public ItemCurrentDataFunction(PropertyCollection properties) : base(properties)
        {
            AttributeName(String.Empty);
        }

        #region common properties
        [Bindable(false)] public string CostUnitName() { return Properties.String("CostUnitName"); }
        public ItemCurrentDataFunction CostUnitName(string costUnitName) { Properties.String("CostUnitName", costUnitName); return this; }
        public override ParameterCollection Parameters()
        {
            // Built once, from the CostUnitName value at the first call; later calls return that
            // same collection.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter("CostUnitName", CostUnitName()));
            }
            return _parameters;
        }

        [Bindable(true)] public bool IncludeTaxResults() { return (bool)Properties.BoolOrDefault("IncludeTaxResults", false); }
        public ItemCurrentDataFunction IncludeTaxResults(bool includeTaxResults) { Properties.Bool("IncludeTaxResults", includeTaxResults); return this; }
        #endregion

        [Bindable(false)] public ItemCurrentAttribute Quantity() { return _quantity; }
        /// <summary>
        /// Each column setter stores the attribute and then adds its property collection to this
        /// function's properties. Passing null throws when attribute.Properties is read, after the
        /// field has already been set to null.
        /// </summary>
        public ItemCurrentDataFunction Quantity(ItemCurrentAttribute attribute) { _quantity = attribute; Properties.Add(attribute.Properties); return this; }

        [Bindable(false)] public ItemCurrentAttribute UnitValue() { return _unitValue; }
        public ItemCurrentDataFunction UnitValue(ItemCurrentAttribute attribute) { _unitValue = attribute; Properties.Add(attribute.Properties); return this; }

        [Bindable(false)] public ItemCurrentAttribute TotalValue() { return _totalValue; }
        public ItemCurrentDataFunction TotalValue(ItemCurrentAttribute attribute) { _totalValue = attribute; Properties.Add(attribute.Properties); return this; }

        [Bindable(false)] public ItemCurrentAttribute UnitOfMeasurement() { return _unitOfMeasurement; }
        public ItemCurrentDataFunction UnitOfMeasurement(ItemCurrentAttribute attribute) { _unitOfMeasurement = attribute; Properties.Add(attribute.Properties); return this; }

        [Bindable(false)] public ItemCurrentAttribute TaxRate() { return _taxRate; }
        public ItemCurrentDataFunction TaxRate(ItemCurrentAttribute attribute) { _taxRate = attribute; Properties.Add(attribute.Properties); return this; }

        [Bindable(false)] public ItemCurrentAttribute TaxAmount() { return _taxAmount; }
        public ItemCurrentDataFunction TaxAmount(ItemCurrentAttribute attribute) { _taxAmount = attribute; Properties.Add(attribute.Properties); return this; }

        /// <summary>
        /// The new modifier hides DataFunction.Names, so an unqualified Names inside this class
        /// resolves to this one.
        /// </summary>
        public new static class Names
        {
            public const string Quantity = "Quantity";
            public const string UnitValue = "UnitValue";
            public const string TotalValue = "TotalValue";
            public const string TaxRate = "TaxRate";
            public const string TaxAmount = "TaxAmount";
            public const string UnitOfMeasurement = "UnitOfMeasurement";
        }
    }

    /// <summary>
    /// Each new method runs the base setter and returns this cast to T, a cast that the constraint
    /// T : ItemCurrentDataFunction&lt;T&gt; makes valid. These methods hide the base setters rather
    /// than override them, so a call through an ItemCurrentDataFunction reference returns the base
    /// type.
    /// </summary>
    public class ItemCurrentDataFunction<T> : ItemCurrentDataFunction where T : ItemCurrentDataFunction<T>
    {
        public ItemCurrentDataFunction(string name) : base(name) { }
        public ItemCurrentDataFunction(PropertyCollection properties) : base(properties) { }

        public new T CostUnitName(string costUnitName) { base.CostUnitName(costUnitName); return (T)this; }
        public new T IncludeTaxResults(bool includeTaxResults) { base.IncludeTaxResults(includeTaxResults); return (T)this; }
        public new T Quantity(ItemCurrentAttribute attribute) { base.Quantity(attribute); return (T)this; }
        public new T UnitValue(ItemCurrentAttribute attribute) { base.UnitValue(attribute); return (T)this; }
        public new T TotalValue(ItemCurrentAttribute attribute) { base.TotalValue(attribute); return (T)this; }
        public new T UnitOfMeasurement(ItemCurrentAttribute attribute) { base.UnitOfMeasurement(attribute); return (T)this; }
        public new T TaxRate(ItemCurrentAttribute attribute) { base.TaxRate(attribute); return (T)this; }
        public new T TaxAmount(ItemCurrentAttribute attribute) { base.TaxAmount(attribute); return (T)this; }
    }
}
