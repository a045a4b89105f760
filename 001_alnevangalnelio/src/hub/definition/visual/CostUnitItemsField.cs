/*
 * Describes a cost-unit column set for an items grid and turns it into concrete child column
 * definitions. Its settings live in the shared Properties tree, either as plain keyed values or as
 * subtrees. The typed fields cache wrappers over those subtrees: setters write both the subtree
 * and the field, and onPropertiesSet rebuilds the fields from the tree. Datatize runs against an
 * entity definition to pick a cost definition, store a copy of it, and switch the edit mode to
 * Composite when a composite aspect matches StatusPath. ExpandFields then reads the edit mode,
 * labels, tax and cost-unit entry settings and the cached cost definition to emit the columns and
 * their visibility conditions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.aspect;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.cost;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual {
    /// <summary>
    /// Each Bindable getter is paired with a same-named setter that returns this, so settings can
    /// be chained; label, path and flag values go straight to Properties, while the object-valued
    /// settings also keep a typed copy in a field.
    /// </summary>
    [Bindable(true)]
    public class CostUnitItemsField : ItemsField<CostUnitItemsField>, 
        ICostUnitEdit, ICostItemStatus, IItemsDatatized, ICostConfigurationProvider<CostUnitItemsField>
    {
        /// <summary>
        /// Wrapper over the "EntityDefCost" subtree, assigned by the EntityDefCost setter (Datatize
        /// calls it) or rebuilt in onPropertiesSet; the Composite branch of ExpandFields reads
        /// composite units from it and yields no columns while it is null.
        /// </summary>
        private alnevan.galnelio.entity.cost.EntityDefCost _entityDefCost;
        /// <summary>
        /// Wrapper over the "Edit" subtree; its Mode picks the ExpandFields branch, and a null
        /// value means CostEditMode.Default.
        /// </summary>
        private CostEdit _edit;
        /// <summary>
        /// Backed by the "StatusFilter" subtree; it is created on the first StatusFilter set call,
        /// and the getter exposes only its first condition.
        /// </summary>
        private ConditionCollection _statusFilter;
        /// <summary>
        /// Wrapper over the "CostUnit" subtree; its AttributeName is the data path that every
        /// cost-unit entry type visibility condition tests.
        /// </summary>
        private CostUnitEntryTypeSetting _defaultCostUnitEntryType;
        /// <summary>
        /// Wrapper over the "Tax" subtree; its AttributeName and allows-manual-entry path feed the
        /// tax column conditions, and a null value drops the tax columns from Default mode.
        /// </summary>
        private TaxEntryTypeSetting _defaultTaxEntryType;
        /// <summary>
        /// Wrapper over the "ItemCostConfiguration" subtree; onPropertiesSet always leaves it
        /// non-null, and it receives the two default entry type settings.
        /// </summary>
        private ItemCostConfiguration _itemCostConfiguration;
        /// <summary>
        /// Returns a constant false, so no attribute definition is required for this field.
        /// </summary>
        public Boolean RequireAttributeDef { get { return false; } }

        /// <summary>
        /// Bracketed resource tokens used when a header label property is unset; culturize passes
        /// them through the tokenizer and writes the result back.
        /// </summary>
        private static class DefaultLabels
        {
            public const string
                QuantityHeaderLabel = "[AttributeQuantityAbbvLabel]",
                UnitOfMeasureHeaderLabel = "[AttributeUnitOfMeasurementLabel]",
                UnitPriceHeaderLabel = "[AttributeUnitPriceLabel]",
                TotalHeaderLabel = "[AttributeTotalLabel]",
                StatusHeaderLabel = "[AttributeStatusLabel]",
                TaxableHeaderLabel = "[AttributeTaxableLabel]",
                TaxAmountHeaderLabel = "[AttributeTaxAmountLabel]",
                TaxRateHeaderLabel = "[AttributeTaxRateLabel]",
                ManualTaxHeaderLabel = "[AttributeIsManualLabel]",
                CostUnitEntryTypeLabel = "[AttributeCostUnitEntryTypeLabel]";
        }

        /// <summary>
        /// Keys into the Properties tree for values and subtrees; "Tax", "ItemCostConfiguration",
        /// "AppName" and "ManualTaxHeaderLabel" are used as literals elsewhere rather than through
        /// this class.
        /// </summary>
        private static class Names
        {
            public const string
                CostUnit = "CostUnit",
                Path = "Path",
                StatusPath = "StatusPath",
                EntityDef = "EntityDef",
                StatusEntityType = "StatusEntityType",
                QuantityHeaderLabel = "QuantityHeaderLabel",
                UnitOfMeasureHeaderLabel = "UnitOfMeasureHeaderLabel",
                UnitPriceHeaderLabel = "UnitPriceHeaderLabel",
                StatusHeaderLabel = "StatusHeaderLabel",
                TotalHeaderLabel = "TotalHeaderLabel",
                Edit = "Edit",
                EntityDefCost = "EntityDefCost",
                RollupPath = "RollupPath",
                TaxableHeaderLabel = "TaxableHeaderLabel",
                TaxAmountHeaderLabel = "TaxAmountHeaderLabel",
                TaxRateHeaderLabel = "TaxRateHeaderLabel",
                StatusIsReadOnly = "StatusIsReadOnly",
                HideStatus = "HideStatus",
                StatusFilter = "StatusFilter";
        }

        /// <summary>
        /// Passes "CostUnit" to the base constructor; all settings start unset, so getters return
        /// their defaults until something assigns them.
        /// </summary>
        public CostUnitItemsField() : base("CostUnit")
        {
        }

        /// <summary>
        /// Wraps an existing property collection; the typed fields are filled when the base type
        /// invokes onPropertiesSet.
        /// </summary>
        public CostUnitItemsField(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Builds the child columns for one entity record, choosing the set by edit mode:
        /// TotalValue yields status and total only, Composite yields one column per composite unit,
        /// Dynamic gates columns on the record's cost-unit and tax entry values, and Default shows
        /// quantity, unit and price with tax columns only when a tax setting exists. Every column
        /// shares this field's grouping, and most inherit its read-only flag and visibility.
        /// </summary>
        [Bindable(false)]
        public IEnumerable<IItemsField> ExpandFields(EntityData entityData)
        {
            List <IItemsField> retval = new List<IItemsField>();
            // An absent Edit or a mode that is not listed falls through to the Default branch.
            CostEditMode editMode = this.Edit()?.Mode() ?? CostEditMode.Default;

            switch (editMode)
            {
                //STATUS and TOTAL VALUE fields ONLY
                case CostEditMode.TotalValue:
                    // HideStatus swaps the status column's visibility for a constant false rather
                    // than removing it, so the column is still in the list; the same pattern
                    // repeats in every branch.
                    retval.Add(new TextBlockItemsField().HeaderLabel(this.StatusHeaderLabel()).
                            FieldGrouping(this.FieldGrouping())
                            .ColumnVisibleWhen(this.HideStatus() ? new ConstantCondition(false) : this.ColumnVisibleWhen()));
                    retval.Add(new TextBlockItemsField().HeaderLabel(this.TotalHeaderLabel()).
                            FieldGrouping(this.FieldGrouping())
                            .DataType(EntityAttributeDataType.Currency)
                            .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                    break;
                case CostEditMode.Composite:
                    {
                        // When no cost definition is cached this branch adds nothing, and the
                        // result is an empty list.
                        ICompositeCostUnitTotal theUnitTotal; 
                        if (this._entityDefCost != null)
                        {
                            // retrieve the composite aspect that matches the status path
                            theUnitTotal = this._entityDefCost.CostAspects().OfType<ICompositeCostUnitTotal>().FirstOrDefault(a => a.StatusPath().Equals(this.StatusPath()));

                            // Each unit becomes a currency column labelled with the unit's label.
                            // Example: two units, one of them a select unit, give three unit
                            // columns plus status and total, five in all.
                            if (theUnitTotal != null && theUnitTotal.CompositeUnits().Any())
                            {
                                foreach(var unit in theUnitTotal.CompositeUnits())
                                {
                                    var field =  new CurrencyItemsField().
                                        HeaderLabel(unit.Label()).
                                        FieldGrouping(this.FieldGrouping());
                                    field.IsReadOnly(this.IsReadOnly());
                                    field.ColumnVisibleWhen(this.ColumnVisibleWhen());

                                    retval.Add(field);
                                    // A select unit gets a second column labelled with its
                                    // ValueLabel; that extra column is not given this field's
                                    // read-only flag.
                                    if (unit is alnevan.galnelio.entity.cost.EntityDefCostCompositeUnitSelect)
                                    {
                                        var selectUnit = unit as alnevan.galnelio.entity.cost.EntityDefCostCompositeUnitSelect;
                                        field = new CurrencyItemsField().
                                            HeaderLabel(selectUnit.ValueLabel()).
                                            FieldGrouping(this.FieldGrouping());
                                        field.ColumnVisibleWhen(this.ColumnVisibleWhen());

                                        retval.Add(field);
                                    }
                                }
                            }
                            // Status and total are added whenever a cost definition is cached,
                            // even when no composite aspect matches StatusPath or it has no units.
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.StatusHeaderLabel()).
                                        FieldGrouping(this.FieldGrouping())
                                    .ColumnVisibleWhen(this.HideStatus() ? new ConstantCondition(false) : this.ColumnVisibleWhen()));
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.TotalHeaderLabel()).
                                    FieldGrouping(this.FieldGrouping()).
                                    DataType(EntityAttributeDataType.Currency)
                                    .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                        }
                    }
                    break;
                case CostEditMode.Dynamic:
                    {
                        // Null when no cost-unit entry setting exists; the null path is handed to
                        // CostHelper as is.
                        var allowItemCostUnitEntryPath = this.DefaultCostUnitEntryType()?.DefaultAllowItemCostUnitEntryPath();
                        // When the helper reports false, each column is gated on the record's
                        // cost-unit entry type value; otherwise quantity, unit and price show
                        // unconditionally after the item cost configuration columns. Both paths
                        // AND the tax columns with the record's tax entry type value.
                        if(!CostHelper.IsItemCostUnitEntryAllowed(entityData,allowItemCostUnitEntryPath)){
                            // Quantity and unit of measure are visible only for entry type
                            // UnitPrice or UnitPriceCalculated, in addition to this field's own
                            // visibility.
                            retval.Add(new NumberItemsField().HeaderLabel(this.QuantityHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getQuantityEditVisibleWhenCondition())));
                            retval.Add(new LookupItemsField().HeaderLabel(this.UnitOfMeasureHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getUOMEditVisibleWhenCondition())));
                            // The two unit-price columns are mutually exclusive: this one shows
                            // for UnitPriceCalculated and the next for UnitPrice. Neither shows
                            // for TotalValue or LumpSum.
                            retval.Add(new CurrencyItemsField().HeaderLabel(this.UnitPriceHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getUnitPriceReadOnlyVisibleWhenCondition())));
                            retval.Add(new CurrencyItemsField().HeaderLabel(this.UnitPriceHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getUnitPriceEditVisibleWhenCondition())));
                            retval.Add(new CurrencyItemsField().HeaderLabel(this.TaxRateHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTaxRateVisibleWhenCondition())));
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.TaxAmountHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .DataType(EntityAttributeDataType.Currency)
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTaxTotalVisibleWhenCondition())));
                            // Manual tax shows only when the record's tax entry type is
                            // SeparateLineItem and the allows-manual-entry flag is true; taxable
                            // shares the tax rate condition.
                            retval.Add(new CheckBoxItemsField().HeaderLabel(this.ManualTaxHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getManualTaxVisibleWhenCondition())));
                            retval.Add(new CheckBoxItemsField().HeaderLabel(this.TaxableHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTaxRateVisibleWhenCondition())));
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.StatusHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.HideStatus() ? new ConstantCondition(false) : this.ColumnVisibleWhen()));
                            // The two total columns split the entry types: this one shows for
                            // UnitPrice, the next for TotalValue, UnitPriceCalculated or LumpSum.
                            // Exactly one of them is visible for those four values.
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.TotalHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .DataType(EntityAttributeDataType.Currency)
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTotalValueReadOnlyVisibleWhenCondition())));
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.TotalHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .DataType(EntityAttributeDataType.Currency)
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTotalValueEditVisibleWhenCondition())));

                        }
                        else{
                            // Extra columns from the item cost configuration come first, sharing
                            // this field's visibility condition; this branch therefore has more
                            // than nine columns whenever that configuration expands any.
                            if(_itemCostConfiguration != null){
                                var addtlFields = _itemCostConfiguration.ExpandFields(this.ColumnVisibleWhen());
                                retval.AddRange(addtlFields);
                            }
                            // Unlike the other Dynamic path, quantity, unit and price carry no
                            // entry type condition here.
                            retval.Add(new NumberItemsField().HeaderLabel(this.QuantityHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                            retval.Add(new LookupItemsField().HeaderLabel(this.UnitOfMeasureHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                            retval.Add(new CurrencyItemsField().HeaderLabel(this.UnitPriceHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                            retval.Add(new CurrencyItemsField().HeaderLabel(this.TaxRateHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTaxRateVisibleWhenCondition())));
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.TaxAmountHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .DataType(EntityAttributeDataType.Currency)
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTaxTotalVisibleWhenCondition())));
                            retval.Add(new CheckBoxItemsField().HeaderLabel(this.ManualTaxHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getManualTaxVisibleWhenCondition())));
                            retval.Add(new CheckBoxItemsField().HeaderLabel(this.TaxableHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(new AllOfCondition(ColumnVisibleWhen(), getTaxRateVisibleWhenCondition())));
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.StatusHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.HideStatus() ? new ConstantCondition(false) : this.ColumnVisibleWhen()));
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.TotalHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .DataType(EntityAttributeDataType.Currency)
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                        }
                    }
                    break;
                case CostEditMode.Default:
                default:
                    // The Default columns are quantity, unit of measure and unit price, then the
                    // optional tax group, then status and total.
                    retval.Add(new NumberItemsField().HeaderLabel(this.QuantityHeaderLabel()).
                        FieldGrouping(this.FieldGrouping())
                        .IsReadOnly(this.IsReadOnly())
                        .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                    retval.Add(new LookupItemsField().HeaderLabel(this.UnitOfMeasureHeaderLabel()).
                        FieldGrouping(this.FieldGrouping())
                        .IsReadOnly(this.IsReadOnly())
                        .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                    retval.Add(new CurrencyItemsField().HeaderLabel(this.UnitPriceHeaderLabel()).
                        FieldGrouping(this.FieldGrouping())
                        .IsReadOnly(this.IsReadOnly())
                        .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                    // The tax group appears only when a tax setting exists; this check also keeps
                    // the TaxEntryType call below from dereferencing a null setting.
                    if (this.DefaultTaxEntryType() != null){
                        // This tests the configured entry type on the setting, while the
                        // conditions built below test the value stored in each record at
                        // TaxEntryTypePath at display time.
                        if (this.TaxEntryType() == alnevan.galnelio.cost.feature.configuration.TaxEntryType.ItemTotal || this.TaxEntryType() == alnevan.galnelio.cost.feature.configuration.TaxEntryType.SeparateLineItem){
                            retval.Add(new CurrencyItemsField().HeaderLabel(this.TaxRateHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                            // Unlike the Dynamic branch, this one ANDs with ColumnVisibleWhen only
                            // when it is non-null; otherwise the data condition stands alone.
                            Condition taxAmtVisibleCondition = new DataCondition().Path(this.TaxEntryTypePath()).ConditionType(DataConditionType.EqualTo).Value(alnevan.galnelio.cost.feature.configuration.TaxEntryType.ItemTotal.ToString());
                            if(this.ColumnVisibleWhen() != null){
                                taxAmtVisibleCondition = new AllOfCondition(ColumnVisibleWhen(), taxAmtVisibleCondition);
                            }
                            retval.Add(new TextBlockItemsField().HeaderLabel(this.TaxAmountHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .DataType(EntityAttributeDataType.Currency)
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(taxAmtVisibleCondition));  
                            // Visible when the record's tax entry type is SeparateLineItem and the
                            // record's allows-manual-entry value is true, again combined with
                            // ColumnVisibleWhen only when that is set.
                            Condition manualTaxCondition = new AllOfCondition(new DataCondition().Path(this.TaxEntryTypePath()).ConditionType(DataConditionType.EqualTo).Value(alnevan.galnelio.cost.feature.configuration.TaxEntryType.SeparateLineItem.ToString()),
                                new DataCondition().Path(this.DefaultTaxEntryType().DefaultTaxAllowsManualEntryPath()).ConditionType(DataConditionType.IsTrue));
                            if(this.ColumnVisibleWhen() != null){
                                manualTaxCondition = new AllOfCondition(ColumnVisibleWhen(), manualTaxCondition);
                            }
                            retval.Add(new CheckBoxItemsField().HeaderLabel(this.ManualTaxHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(manualTaxCondition));
                            retval.Add(new CheckBoxItemsField().HeaderLabel(this.TaxableHeaderLabel()).
                                FieldGrouping(this.FieldGrouping())
                                .IsReadOnly(this.IsReadOnly())
                                .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                        }
                    }
                    retval.Add(new TextBlockItemsField().HeaderLabel(this.StatusHeaderLabel()).
                            FieldGrouping(this.FieldGrouping())
                            .IsReadOnly(this.IsReadOnly())
                            .ColumnVisibleWhen(this.HideStatus() ? new ConstantCondition(false) : this.ColumnVisibleWhen()));
                    retval.Add(new TextBlockItemsField().HeaderLabel(this.TotalHeaderLabel()).
                            FieldGrouping(this.FieldGrouping())
                            .DataType(EntityAttributeDataType.Currency)
                            .IsReadOnly(this.IsReadOnly())
                            .ColumnVisibleWhen(this.ColumnVisibleWhen()));
                    break;
            }

            

            return retval;
        }


        /// <summary>
        /// Plain string setting stored under the literal "AppName" key.
        /// </summary>
        [Bindable(true)]
        public String AppName(){
            return Properties.String("AppName");
        }

        public CostUnitItemsField AppName(String appName){
            Properties.String("AppName", appName);
            return this;
        }

        #region Helper methods for Condition for status detail field visibility
        /// <summary>
        /// True when the record value at the tax entry type path is ItemTotal or SeparateLineItem,
        /// compared as the enum names' strings; any other value, including an absent one, hides the
        /// tax rate and taxable columns.
        /// </summary>
        private Condition getTaxRateVisibleWhenCondition()
        {
            var itemTotalCondition = new DataCondition()
                .Path(TaxEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(alnevan.galnelio.cost.feature.configuration.TaxEntryType.ItemTotal.ToString());

            var separateLineItemCondition = new DataCondition()
                .Path(TaxEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(alnevan.galnelio.cost.feature.configuration.TaxEntryType.SeparateLineItem.ToString());

            return new AnyOfCondition(itemTotalCondition, separateLineItemCondition);
        }

        /// <summary>
        /// True only for ItemTotal, so the tax amount column is hidden for SeparateLineItem
        /// records.
        /// </summary>
        private Condition getTaxTotalVisibleWhenCondition()
        {
            return new DataCondition()
                .Path(TaxEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(alnevan.galnelio.cost.feature.configuration.TaxEntryType.ItemTotal.ToString());
        }

        /// <summary>
        /// Reads the allows-manual-entry path from the tax entry type setting. The path is null
        /// when no setting exists.
        /// </summary>
        private Condition getManualTaxVisibleWhenCondition()
        {
            // Requires both SeparateLineItem as the record's tax entry type and a true value at
            // the allows-manual-entry path; TaxAllowManualEntryPath returns null when no tax
            // setting exists, and that null becomes the second condition's path.
            var taxEntryTypeCondition = new DataCondition()
                .Path(TaxEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(alnevan.galnelio.cost.feature.configuration.TaxEntryType.SeparateLineItem.ToString());

            var sealedCondition = new DataCondition()
                .Path(TaxAllowManualEntryPath())
                .ConditionType(DataConditionType.IsTrue);

            return new AllOfCondition(taxEntryTypeCondition, sealedCondition);
        }

        /// <summary>
        /// Visible for UnitPrice or UnitPriceCalculated records; built the same way as the unit of
        /// measure condition below.
        /// </summary>
        public Condition getQuantityEditVisibleWhenCondition() {
            var unitPriceCondition = new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPrice.ToString());

            var unitPriceCalcCondition = new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPriceCalculated.ToString());
            return new AnyOfCondition(unitPriceCondition, unitPriceCalcCondition);
        }

        /// <summary>
        /// Same pair of entry types as quantity. Example: a record holding "TotalValue" hides both
        /// quantity and unit of measure.
        /// </summary>
        public Condition getUOMEditVisibleWhenCondition() {
            var unitPriceCondition = new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPrice.ToString());

            var unitPriceCalcCondition = new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPriceCalculated.ToString());
            return new AnyOfCondition(unitPriceCondition, unitPriceCalcCondition);
        }

        /// <summary>
        /// Matches UnitPrice only and is paired with the read-only variant below, so at most one
        /// unit-price column shows per record.
        /// </summary>
        public Condition getUnitPriceEditVisibleWhenCondition() {
            return new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPrice.ToString());
        }

        /// <summary>
        /// Matches UnitPriceCalculated only.
        /// </summary>
        public Condition getUnitPriceReadOnlyVisibleWhenCondition() {
            return new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPriceCalculated.ToString());
        }

        /// <summary>
        /// Any of TotalValue, UnitPriceCalculated or LumpSum shows the editable total column;
        /// UnitPrice is covered by the read-only condition below.
        /// </summary>
        public Condition getTotalValueEditVisibleWhenCondition() {
            var totalValueCondition = new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.TotalValue.ToString());
            var unitPriceCalcCondition = new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPriceCalculated.ToString());
            var lumpSumCondition = new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.LumpSum.ToString());

            return new AnyOfCondition(totalValueCondition, unitPriceCalcCondition, lumpSumCondition);
        }

        /// <summary>
        /// Matches UnitPrice only, so together with the condition above exactly one total column
        /// shows for the four listed entry types.
        /// </summary>
        public Condition getTotalValueReadOnlyVisibleWhenCondition() {
            return new DataCondition()
                .Path(CostUnitEntryTypePath())
                .ConditionType(DataConditionType.EqualTo)
                .Value(CostUnitEntryType.UnitPrice.ToString());
        }

        #endregion

        /// <summary>
        /// Plain string setting under the Path key; nothing in this type reads it.
        /// </summary>
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public CostUnitItemsField Path(string name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        /// <summary>
        /// Path that Datatize and the Composite branch compare with each composite aspect's
        /// StatusPath to find the matching aspect.
        /// </summary>
        [Bindable(true)]
        [alnevan.galnelio.resourcebuilder.attribute.PathEditor]
        public string StatusPath()
        {
            return Properties.String(Names.StatusPath);
        }

        public CostUnitItemsField StatusPath(string name)
        {
            Properties.String(Names.StatusPath, name);
            return this;
        }

        /// <summary>
        /// Falls back to EntityType.Document when unset.
        /// </summary>
        [Bindable(true)]
        public EntityType StatusEntityType()
        {
            return Properties.EnumOrDefault(Names.StatusEntityType, EntityType.Document);
        }

        public CostUnitItemsField StatusEntityType(EntityType entityType)
        {
            Properties.Enum(Names.StatusEntityType, entityType);
            return this;
        }

        /// <summary>
        /// String setting read from the EntityDef key; the ICostItemStatus members forward to this
        /// pair.
        /// </summary>
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef(){
            return Properties.String(Names.EntityDef);
        }

        public CostUnitItemsField EntityDef(String value){
           Properties.Enum(Names.EntityDef, value);
           return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public String QuantityHeaderLabel()
        {
            // Each header label getter returns the stored text or, when unset, the bracketed token
            // from DefaultLabels; the same pattern repeats for all nine labels.
            return Properties.String(Names.QuantityHeaderLabel) ?? DefaultLabels.QuantityHeaderLabel;
        }

        public CostUnitItemsField QuantityHeaderLabel(string label)
        {
            Properties.String(Names.QuantityHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string UnitOfMeasureHeaderLabel()
        {
            return Properties.String(Names.UnitOfMeasureHeaderLabel) ?? DefaultLabels.UnitOfMeasureHeaderLabel;
        }

        public CostUnitItemsField UnitOfMeasureHeaderLabel(string label)
        {
            Properties.String(Names.UnitOfMeasureHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public String UnitPriceHeaderLabel()
        {
            return Properties.String(Names.UnitPriceHeaderLabel) ?? DefaultLabels.UnitPriceHeaderLabel;
        }

        public CostUnitItemsField UnitPriceHeaderLabel(string label)
        {
            Properties.String(Names.UnitPriceHeaderLabel, label);
            return this;
        }


        [Bindable(true)]
        [LabelEditor]
        public String StatusHeaderLabel()
        {
            return Properties.String(Names.StatusHeaderLabel) ?? DefaultLabels.StatusHeaderLabel;
        }

        public CostUnitItemsField StatusHeaderLabel(string label)
        {
            Properties.String(Names.StatusHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public String TotalHeaderLabel()
        {
            return Properties.String(Names.TotalHeaderLabel) ?? DefaultLabels.TotalHeaderLabel;
        }

        public CostUnitItemsField TotalHeaderLabel(string label)
        {
            Properties.String(Names.TotalHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public String TaxableHeaderLabel()
        {
            return Properties.String(Names.TaxableHeaderLabel) ?? DefaultLabels.TaxableHeaderLabel;
        }

        public CostUnitItemsField TaxableHeaderLabel(string label)
        {
            Properties.String(Names.TaxableHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public String ManualTaxHeaderLabel()
        {
            // Uses the literal "ManualTaxHeaderLabel" key rather than Names; the getter and setter
            // must keep the same string.
            return Properties.String("ManualTaxHeaderLabel") ?? DefaultLabels.ManualTaxHeaderLabel;
        }

        public CostUnitItemsField ManualTaxHeaderLabel(string label)
        {
            Properties.String("ManualTaxHeaderLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public String TaxAmountHeaderLabel()
        {
            return Properties.String(Names.TaxAmountHeaderLabel) ?? DefaultLabels.TaxAmountHeaderLabel;
        }

        public CostUnitItemsField TaxAmountHeaderLabel(string label)
        {
            Properties.String(Names.TaxAmountHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public String TaxRateHeaderLabel()
        {
            return Properties.String(Names.TaxRateHeaderLabel) ?? DefaultLabels.TaxRateHeaderLabel;
        }

        public CostUnitItemsField TaxRateHeaderLabel(string label)
        {
            Properties.String(Names.TaxRateHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        public Boolean HideStatus(){
            // Defaults to false; when true every branch of ExpandFields gives the status column a
            // constant-false visibility.
            return Properties.BoolOrDefault(Names.HideStatus, false).Value;
        }

        public CostUnitItemsField HideStatus(Boolean hideStatus){
            Properties.Bool(Names.HideStatus, hideStatus);
            return this;
        }
        /// <summary>
        /// Returns the cached wrapper, which is null until Edit is set, onPropertiesSet finds an
        /// "Edit" subtree, or Edit(true) creates one.
        /// </summary>
        [Bindable(true)]
        public CostEdit Edit(){
            return _edit;
        }
        public CostEdit Edit(Boolean createIfMissing){
            // With createIfMissing set, a new CostEdit goes through the setter below, so its
            // properties are attached to the tree and not only cached.
            if(_edit == null & createIfMissing){
                this.Edit(new CostEdit());
            }
            return _edit;
        }

        public CostUnitItemsField Edit(CostEdit edit){
            // Writes the edit's property subtree under "Edit" and caches the wrapper; passing null
            // hands a null subtree to the collection and clears the field.
            this.Properties.Properties(Names.Edit, edit?.Properties);
            _edit = edit;
            return this;
        }

        [Bindable(true)]
        public alnevan.galnelio.entity.cost.EntityDefCost EntityDefCost(){
            return this._entityDefCost;
        }

        /// <summary>
        /// Attaches the cost definition's properties under "EntityDefCost", caches the wrapper, and
        /// then calls CreateXml on the collection, a step the other setters here do not take.
        /// </summary>
        public CostUnitItemsField EntityDefCost(alnevan.galnelio.entity.cost.EntityDefCost entityDefCost){
            this.Properties.Properties(Names.EntityDefCost, entityDefCost?.Properties);
            _entityDefCost = entityDefCost;
            this.Properties.CreateXml();
            return this;
        }

        /// <summary>
        /// Explicit ICostUnitEdit members forward to the public Edit pair.
        /// </summary>
        CostEdit ICostUnitEdit.Edit() {
            return Edit();
        }

        ICostUnitEdit ICostUnitEdit.Edit(CostEdit edit) {
            return Edit(edit);
        }

        [Bindable(true)]
        [alnevan.galnelio.resourcebuilder.attribute.PathEditor]
        public string RollupPath(){
            return Properties.String(Names.RollupPath);
        }

        public CostUnitItemsField RollupPath(string name){
            Properties.String(Names.RollupPath, name);
            return this;
        }

        [Bindable(true)]
        public Boolean StatusIsReadOnly(){
            // Defaults to false; nothing in this type reads it.
            return Properties.BoolOrDefault(Names.StatusIsReadOnly, false).Value;
        }

        public CostUnitItemsField StatusIsReadOnly(Boolean statusIsReadOnly){
            Properties.Bool(Names.StatusIsReadOnly, statusIsReadOnly);
            return this;
        }

        [Bindable(true)]
        public Condition StatusFilter(){
            // Returns null when no filter has been set or loaded, or when the collection is empty.
            return _statusFilter?.FirstOrDefault();
        }

        /// <summary>
        /// Replaces any existing filter: the collection is cleared, created under a new
        /// "StatusFilter" subtree if missing, and given the one condition when it is non-null. A
        /// null argument therefore leaves an empty collection.
        /// </summary>
        public CostUnitItemsField StatusFilter(Condition statusFilter){
            _statusFilter?.Clear();

            if(_statusFilter == null){
                _statusFilter = new ConditionCollection(Properties.New(Names.StatusFilter));
            }
            if(statusFilter != null){
                _statusFilter.Add(statusFilter);
            }
            return this;
        }

        [Bindable(true)]
        public CostUnitEntryTypeSetting DefaultCostUnitEntryType(){
            return this._defaultCostUnitEntryType;
        }

        /// <summary>
        /// Sets the cached setting and its "CostUnit" subtree; the item cost configuration only
        /// receives the setting again in onPropertiesSet.
        /// </summary>
        public CostUnitItemsField DefaultCostUnitEntryType(CostUnitEntryTypeSetting costUnitEntryType){
            this._defaultCostUnitEntryType = costUnitEntryType;
            this.Properties.Properties(Names.CostUnit, costUnitEntryType?.Properties);
            return this;
        }

        [Bindable(true)]
        public TaxEntryTypeSetting DefaultTaxEntryType(){
            return this._defaultTaxEntryType;
        }

        /// <summary>
        /// Stored under the literal "Tax" key, which onPropertiesSet reads back with the same
        /// string.
        /// </summary>
        public CostUnitItemsField DefaultTaxEntryType(TaxEntryTypeSetting taxEntryType){
            this._defaultTaxEntryType = taxEntryType;
            this.Properties.Properties("Tax", taxEntryType?.Properties);
            return this;
        }

        [Bindable(false)]
        public string TaxEntryTypePath(){
            // Attribute name of the tax setting, used as the record path in every tax condition;
            // null when no tax setting exists.
            return this._defaultTaxEntryType?.AttributeName();
        }

        [Bindable(false)]
        public string TaxAllowManualEntryPath(){
            return this._defaultTaxEntryType?.DefaultTaxAllowsManualEntryPath();
        }
        
        [Bindable(false)]
        public string CostUnitEntryTypePath(){
            // Attribute name of the cost-unit entry setting, the path tested by all the entry type
            // conditions; null when that setting is absent.
            return this._defaultCostUnitEntryType?.AttributeName();
        }

        [Bindable(false)]
        public TaxEntryType TaxEntryType(){
            // Requires a tax setting; ExpandFields calls it only after checking
            // DefaultTaxEntryType for null.
            return this._defaultTaxEntryType.EntryType();
        }

        [Bindable(false)]
        public string AllowItemCostUnitEntryPath(){
            // Requires a cost-unit entry setting, since the field is dereferenced without a null
            // check.
            return this._defaultCostUnitEntryType.DefaultAllowItemCostUnitEntryPath();
        }

        /// <summary>
        /// Replaces each header label with the tokenizer's output. Because the getters supply
        /// default tokens, unset labels get resolved and stored, and the DefaultLabels fallback no
        /// longer applies afterwards.
        /// </summary>
        protected override void culturize(Func<String, String> tokenizer)
        {
            base.culturize(tokenizer);

            this.QuantityHeaderLabel(tokenizer(this.QuantityHeaderLabel()));
            this.UnitOfMeasureHeaderLabel(tokenizer(this.UnitOfMeasureHeaderLabel()));
            this.UnitPriceHeaderLabel(tokenizer(this.UnitPriceHeaderLabel()));
            this.StatusHeaderLabel(tokenizer(this.StatusHeaderLabel()));
            this.TotalHeaderLabel(tokenizer(this.TotalHeaderLabel()));
            this.TaxableHeaderLabel(tokenizer(this.TaxableHeaderLabel()));
            this.TaxAmountHeaderLabel(tokenizer(this.TaxAmountHeaderLabel()));
            this.TaxRateHeaderLabel(tokenizer(this.TaxRateHeaderLabel()));
            this.ManualTaxHeaderLabel(tokenizer(this.ManualTaxHeaderLabel()));

            // The cached cost definition and item cost configuration culturize their own labels;
            // either is skipped when null.
            this._entityDefCost?.Culturize(tokenizer);
            this._itemCostConfiguration?.Culturize(tokenizer);
        }

        /// <summary>
        /// Rebuilds the typed fields from their subtrees after the property tree is assigned. Each
        /// field is overwritten only when its subtree exists, and otherwise keeps its current
        /// value.
        /// </summary>
        protected override void onPropertiesSet(){
            base.onPropertiesSet();

            var editProps = this.Properties.Properties(Names.Edit);
            if(editProps != null){
                _edit = new CostEdit(editProps);
            }

            var costDefProps = this.Properties.Properties(Names.EntityDefCost);
            if(costDefProps != null){
                _entityDefCost = new alnevan.galnelio.entity.cost.EntityDefCost(costDefProps);
            }

            var statusFilter = this.Properties.Properties(Names.StatusFilter);
            if(statusFilter != null){
                _statusFilter = new ConditionCollection(statusFilter);
            }
            var defaultCostUnitEntryTypeProps = this.Properties.Properties(Names.CostUnit);
            if(defaultCostUnitEntryTypeProps != null){
                _defaultCostUnitEntryType = new CostUnitEntryTypeSetting(defaultCostUnitEntryTypeProps);
            }
            var defaultTaxEntryTypeProps = this.Properties.Properties("Tax");
            if(defaultTaxEntryTypeProps != null){
                _defaultTaxEntryType = new TaxEntryTypeSetting(defaultTaxEntryTypeProps);
            }
            // When the tree has no "ItemCostConfiguration" subtree, a new configuration is created
            // and attached, so the field is non-null after this method.
            var itemCostConfigurationProps = this.Properties.Properties("ItemCostConfiguration");
            if(itemCostConfigurationProps != null){
                _itemCostConfiguration = new ItemCostConfiguration(itemCostConfigurationProps);
            }
            else{
                _itemCostConfiguration = new ItemCostConfiguration();
                this.Properties.Properties("ItemCostConfiguration", _itemCostConfiguration.Properties);
            }
            // Hands the default cost-unit and tax settings to the item cost configuration, so its
            // expanded fields use the same settings as this field.
            if (_itemCostConfiguration != null){
                if(_defaultCostUnitEntryType != null){
                    _itemCostConfiguration.DefaultCostUnitEntryType(_defaultCostUnitEntryType);
                }
                if(_defaultTaxEntryType != null){
                    _itemCostConfiguration.DefaultTaxEntryType(_defaultTaxEntryType);
                }
            }
            
            
        }

        /// <summary>
        /// Binds this field to an entity definition. The cost definition comes from the attribute's
        /// own entity definition when that has one, and from the parent definition otherwise. When
        /// no cost definition is found, nothing here changes, including any cost definition cached
        /// earlier.
        /// </summary>
        public override void Datatize(alnevan.galnelio.entity.EntityDef entityDef, alnevan.galnelio.entity.EntityDefAttribute entityDefAttribute, alnevan.galnelio.entity.EntityDef entityDefAttributeEntityDef)
        {
            base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);

            alnevan.galnelio.entity.cost.EntityDefCost costDef = null;
            if (entityDefAttributeEntityDef?.Cost != null){
                costDef = entityDefAttributeEntityDef?.Cost;
            }
            else {
                costDef = entityDef?.Cost;
            }

            // The composite check needs a non-empty StatusPath and at least one cost aspect; a
            // match forces Composite mode by creating Edit if needed, while no match leaves the
            // current mode as it is.
            if (costDef != null)
            {
                // Check to see if it's a composite cost def
                if (costDef.CostAspects() != null &&  costDef.CostAspects().Any() && !string.IsNullOrEmpty(this.StatusPath()))
                {
                    // Uses the same StatusPath match as the Composite branch of ExpandFields, so
                    // the aspect found here is the one whose units become columns.
                    var potentialComposite = costDef.CostAspects().OfType<ICompositeCostUnitTotal>().FirstOrDefault(a => a.StatusPath().Equals(this.StatusPath()));

                    if (potentialComposite != null)
                    {
                        // Update the default mode to be composite, otherwise leave it the way it is
                        this.Edit(true).Mode(CostEditMode.Composite);
                    }
                }

                // create new cost def with a brand new Property tree based on the one found in the cost def.
                this.EntityDefCost(
                    new alnevan.galnelio.entity.cost.EntityDefCost( 
                        new PropertyCollection(
                            costDef.Properties.Clone(), 
                            Names.EntityDefCost))
                );
            }
        }


        #region ICostItemStatus
        /// <summary>
        /// Explicit ICostItemStatus members forward to the public EntityDef and StatusEntityType
        /// pairs, whose setters return this field.
        /// </summary>
        string ICostItemStatus.EntityDef(){
            return EntityDef();
        }

        ICostItemStatus ICostItemStatus.EntityDef(string entityDef){
            return EntityDef(entityDef);
        }

        alnevan.galnelio.entity.EntityType ICostItemStatus.StatusEntityType(){
            return StatusEntityType();
        }

        ICostItemStatus ICostItemStatus.StatusEntityType(alnevan.galnelio.entity.EntityType entityType){
            return StatusEntityType(entityType);
        }

        /// <summary>
        /// Creates the configuration and attaches its properties under "ItemCostConfiguration" when
        /// missing, the same way onPropertiesSet does, so callers always receive a non-null
        /// instance.
        /// </summary>
        public ItemCostConfiguration ItemCostConfiguration(){
            if(_itemCostConfiguration == null){
                _itemCostConfiguration = new ItemCostConfiguration();
                this.Properties.Properties("ItemCostConfiguration", _itemCostConfiguration.Properties);
            }
            return _itemCostConfiguration;
        }

        #endregion
    }


}
