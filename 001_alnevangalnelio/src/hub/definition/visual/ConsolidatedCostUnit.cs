/*
 * Describes a consolidated cost unit field: its status path, default quantity and unit of measure,
 * header labels for quantity, unit of measure, unit price and total, a status label, and a nested
 * cost edit setting. Each scalar value lives in the inherited property collection under a key from
 * Names and is read and written through a getter paired with a fluent setter. The cost edit is
 * held twice: as a typed CostEdit in a field, and as its property collection stored under "Edit".
 * The setter writes both, and onPropertiesSet rebuilds the field from the stored child.
 * Localisation rewrites the five labels through a token function.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable( true )]
    public class ConsolidatedCostUnit : Field< ConsolidatedCostUnit >
    {
        /// <summary>
        /// Property keys; each getter and setter pair reads and writes the entry under one of these
        /// keys.
        /// </summary>
        private static class Names
        {
            public const string ConsolidatedCostUnit = "ConsolidatedCostUnit";
            public const string StatusPath = "StatusPath";
            public const string Name = "Name";
            public const string QuantityHeaderLabel = "QuantityHeaderLabel";
            public const string UnitOfMeasureHeaderLabel = "UnitOfMeasureHeaderLabel";
            public const string UnitPriceHeaderLabel = "UnitPriceHeaderLabel";
            public const string TotalHeaderLabel = "TotalHeaderLabel";
            public const string StatusLabel = "StatusLabel";
            public const string Edit = "Edit";
            public const string DefaultQuantity = "DefaultQuantity";
            public const string DefaultUnitOfMeasure = "DefaultUnitOfMeasure";
        }

        /// <summary>
        /// Cached typed view of the "Edit" child properties; null until Edit( ... ) is called or
        /// the properties contain an "Edit" entry when onPropertiesSet runs.
        /// </summary>
        private CostEdit _edit;

        public override string Type { get { return Names.ConsolidatedCostUnit; } }

        public ConsolidatedCostUnit() : base( Names.ConsolidatedCostUnit )
        {
        }

        public ConsolidatedCostUnit( PropertyCollection properties ) : base( properties )
        {
        }

        [Bindable( true )]
        [PathEditor]
        public string StatusPath()
        {
            return Properties.String( Names.StatusPath );
        }

        public ConsolidatedCostUnit StatusPath( string name )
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

        public ConsolidatedCostUnit QuantityHeaderLabel( string label )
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

        public ConsolidatedCostUnit UnitOfMeasureHeaderLabel( string label )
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

        public ConsolidatedCostUnit UnitPriceHeaderLabel( string label )
        {
            Properties.String( Names.UnitPriceHeaderLabel, label );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string TotalHeaderLabel()
        {
            return Properties.String( Names.TotalHeaderLabel );
        }

        public ConsolidatedCostUnit TotalHeaderLabel( string label )
        {
            Properties.String( Names.TotalHeaderLabel, label );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string StatusLabel()
        {
            return Properties.String( Names.StatusLabel );
        }

        public ConsolidatedCostUnit StatusLabel( string label )
        {
            Properties.String( Names.StatusLabel, label );
            return this;
        }

        [Bindable( true )]
        public CostEdit Edit()
        {
            // Returns the cached object, not a fresh read of the properties, so it reflects the
            // last Edit( ... ) call or the last onPropertiesSet.
            return _edit;
        }

        public ConsolidatedCostUnit Edit( CostEdit edit )
        {
            // Stores the edit's own property collection, or null when edit is null, and then the
            // cache, so the stored properties and _edit stay in step.
            Properties.Properties( Names.Edit, edit == null ? null : edit.Properties );
            _edit = edit;
            return this;
        }

        [Bindable( true )]
        public string DefaultQuantity()
        {
            return Properties.String( Names.DefaultQuantity );
        }

        public ConsolidatedCostUnit DefaultQuantity( string name )
        {
            Properties.String( Names.DefaultQuantity, name );
            return this;
        }

        [Bindable( true )]
        public string DefaultUnitOfMeasure()
        {
            return Properties.String( Names.DefaultUnitOfMeasure );
        }

        public ConsolidatedCostUnit DefaultUnitOfMeasure( string name )
        {
            Properties.String( Names.DefaultUnitOfMeasure, name );
            return this;
        }

        public override void ApplyDataTag( DataTag dataTag )
        {
            base.ApplyDataTag( dataTag );
        }

        /// <summary>
        /// Each label is read, passed through the tokenizer and written back; e.g. a tokenizer that
        /// maps the stored quantity header to a localised text replaces that header in place. The
        /// status path, the defaults and the edit settings are left untouched.
        /// </summary>
        protected override void culturize( Func< string, string > tokenizer )
        {
            base.culturize( tokenizer );
            QuantityHeaderLabel( tokenizer( QuantityHeaderLabel() ) );
            UnitOfMeasureHeaderLabel( tokenizer( UnitOfMeasureHeaderLabel() ) );
            UnitPriceHeaderLabel( tokenizer( UnitPriceHeaderLabel() ) );
            TotalHeaderLabel( tokenizer( TotalHeaderLabel() ) );
            StatusLabel( tokenizer( StatusLabel() ) );
        }

        /// <summary>
        /// Re-creates _edit from the "Edit" child of the current properties when there is one; when
        /// there is none, _edit keeps whatever it held before.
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
