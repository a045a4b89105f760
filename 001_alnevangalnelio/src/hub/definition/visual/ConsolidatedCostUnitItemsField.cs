/*
 * Describes a consolidated cost unit as a group of columns in an items field and exposes that
 * group as an enumerable of child items fields. Settings live in the inherited property collection
 * as in the single-field variant, with the cost edit cached in a field and mirrored under "Edit".
 * Both constructors build the column list once, right after the base constructor, from the
 * defaults, edit mode and header labels present at that moment. Enumeration always walks that
 * list, and later setter or localisation calls change the stored values without rebuilding the
 * columns.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable( true )]
    public class ConsolidatedCostUnitItemsField : ItemsField< ConsolidatedCostUnitItemsField >, IItemsFieldContainer, IEnumerable< IItemsField >
    {
        private static class Names
        {
            public const string ConsolidatedCostUnit = "ConsolidatedCostUnit";
            public const string StatusPath = "StatusPath";
            public const string QuantityHeaderLabel = "QuantityHeaderLabel";
            public const string UnitOfMeasureHeaderLabel = "UnitOfMeasureHeaderLabel";
            public const string UnitPriceHeaderLabel = "UnitPriceHeaderLabel";
            public const string StatusHeaderLabel = "StatusHeaderLabel";
            public const string TotalHeaderLabel = "TotalHeaderLabel";
            public const string Edit = "Edit";
            public const string DefaultQuantity = "DefaultQuantity";
            public const string DefaultUnitOfMeasure = "DefaultUnitOfMeasure";
        }

        /// <summary>
        /// Columns built by createFields; it is not null after construction, since both
        /// constructors fill it.
        /// </summary>
        private List< IItemsField > _fields;
        /// <summary>
        /// Cached typed view of the "Edit" child; createFields reads it, and Edit( ... ) and
        /// onPropertiesSet write it.
        /// </summary>
        private CostEdit _edit;

        public ConsolidatedCostUnitItemsField() : base( Names.ConsolidatedCostUnit )
        {
            createFields();
        }

        public ConsolidatedCostUnitItemsField( PropertyCollection properties ) : base( properties )
        {
            createFields();
        }

        /// <summary>
        /// Both enumerators hand out the prebuilt columns in the order createFields added them.
        /// </summary>
        public IEnumerator< IItemsField > GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        /// <summary>
        /// Picks the columns from the edit mode and the two defaults. In total value mode, or when
        /// both a default quantity and a default unit of measure are set, only the status and total
        /// columns are built. Otherwise the quantity and unit of measure columns appear only when
        /// their default is missing, followed by unit price, status and total. E.g. default
        /// quantity "1" with no unit default gives four columns (unit of measure, unit price,
        /// status, total); with neither default there are five.
        /// </summary>
        private void createFields()
        {
            _fields = new List< IItemsField >();

            bool hasDefaultQuantity = !string.IsNullOrEmpty( DefaultQuantity() );
            bool hasDefaultUnitOfMeasure = !string.IsNullOrEmpty( DefaultUnitOfMeasure() );

            // Edit() is null while no cost edit is cached, which makes the null-conditional
            // comparison false, so the choice then rests on the two defaults alone.
            if( Edit()?.Mode() == CostEditMode.TotalValue || (hasDefaultQuantity && hasDefaultUnitOfMeasure) )
            {
                // Each column receives the header label string read at this point, so setting or
                // localising a label later does not change the columns already built.
                _fields.Add( new TextBlockItemsField().HeaderLabel( StatusHeaderLabel() ).FieldGrouping( FieldGrouping() ) );
                // The total column is flagged with the currency data type.
                _fields.Add( new TextBlockItemsField().HeaderLabel( TotalHeaderLabel() ).FieldGrouping( FieldGrouping() ).DataType( EntityAttributeDataType.Currency ) );
            }
            else
            {
                // A stored default quantity takes the place of this column, so the column is built
                // only when that default is empty.
                if( !hasDefaultQuantity )
                {
                    _fields.Add( new NumberItemsField().HeaderLabel( QuantityHeaderLabel() ).FieldGrouping( FieldGrouping() ) );
                }

                if( !hasDefaultUnitOfMeasure )
                {
                    _fields.Add( new LookupItemsField().HeaderLabel( UnitOfMeasureHeaderLabel() ).FieldGrouping( FieldGrouping() ) );
                }

                _fields.Add( new CurrencyItemsField().HeaderLabel( UnitPriceHeaderLabel() ).FieldGrouping( FieldGrouping() ) );
                _fields.Add( new TextBlockItemsField().HeaderLabel( StatusHeaderLabel() ).FieldGrouping( FieldGrouping() ) );
                _fields.Add( new TextBlockItemsField().HeaderLabel( TotalHeaderLabel() ).FieldGrouping( FieldGrouping() ).DataType( EntityAttributeDataType.Currency ) );
            }
        }

        [Bindable( true )]
        [PathEditor]
        public string StatusPath()
        {
            return Properties.String( Names.StatusPath );
        }

        public ConsolidatedCostUnitItemsField StatusPath( string name )
        {
            Properties.String( Names.StatusPath, name );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string QuantityHeaderLabel()
        {
            return Properties.String( Names.QuantityHeaderLabel );
        }

        public ConsolidatedCostUnitItemsField QuantityHeaderLabel( string label )
        {
            Properties.String( Names.QuantityHeaderLabel, label );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string UnitOfMeasureHeaderLabel()
        {
            return Properties.String( Names.UnitOfMeasureHeaderLabel );
        }

        public ConsolidatedCostUnitItemsField UnitOfMeasureHeaderLabel( string label )
        {
            Properties.String( Names.UnitOfMeasureHeaderLabel, label );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string UnitPriceHeaderLabel()
        {
            return Properties.String( Names.UnitPriceHeaderLabel );
        }

        public ConsolidatedCostUnitItemsField UnitPriceHeaderLabel( string label )
        {
            Properties.String( Names.UnitPriceHeaderLabel, label );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string StatusHeaderLabel()
        {
            return Properties.String( Names.StatusHeaderLabel );
        }

        public ConsolidatedCostUnitItemsField StatusHeaderLabel( string label )
        {
            Properties.String( Names.StatusHeaderLabel, label );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string TotalHeaderLabel()
        {
            return Properties.String( Names.TotalHeaderLabel );
        }

        public ConsolidatedCostUnitItemsField TotalHeaderLabel( string label )
        {
            Properties.String( Names.TotalHeaderLabel, label );
            return this;
        }

        [Bindable( true )]
        public string DefaultQuantity()
        {
            return Properties.String( Names.DefaultQuantity );
        }

        public ConsolidatedCostUnitItemsField DefaultQuantity( string name )
        {
            Properties.String( Names.DefaultQuantity, name );
            return this;
        }

        [Bindable( true )]
        public string DefaultUnitOfMeasure()
        {
            return Properties.String( Names.DefaultUnitOfMeasure );
        }

        public ConsolidatedCostUnitItemsField DefaultUnitOfMeasure( string name )
        {
            Properties.String( Names.DefaultUnitOfMeasure, name );
            return this;
        }

        [Bindable( true )]
        public CostEdit Edit()
        {
            return _edit;
        }

        public ConsolidatedCostUnitItemsField Edit( CostEdit edit )
        {
            // Writes the edit's property collection, or null, under "Edit" and updates the cache;
            // the column list is not rebuilt.
            Properties.Properties( Names.Edit, edit == null ? null : edit.Properties );
            _edit = edit;
            return this;
        }

        /// <summary>
        /// Passes the five header labels through the tokenizer and stores the results; columns
        /// already in _fields keep the labels they were given at construction.
        /// </summary>
        protected override void culturize( Func< string, string > tokenizer )
        {
            base.culturize( tokenizer );
            QuantityHeaderLabel( tokenizer( QuantityHeaderLabel() ) );
            UnitOfMeasureHeaderLabel( tokenizer( UnitOfMeasureHeaderLabel() ) );
            UnitPriceHeaderLabel( tokenizer( UnitPriceHeaderLabel() ) );
            StatusHeaderLabel( tokenizer( StatusHeaderLabel() ) );
            TotalHeaderLabel( tokenizer( TotalHeaderLabel() ) );
        }

        /// <summary>
        /// Re-creates _edit from a stored "Edit" child when there is one; it does not rebuild
        /// _fields.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection edit = Properties.Properties( Names.Edit );
            if( edit != null )
            {
                _edit = new CostEdit( edit );
            }
        }
    }
}
