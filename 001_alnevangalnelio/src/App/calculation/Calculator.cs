/*
 * Defines a calculator, with its settings kept in a PropertyCollection. Name, EntityDef,
 * EntityDefs and Remove are read from and written to Properties directly. Grouping, Variables, the
 * calculations and the schema are also held as wrapper fields, which stay in step with nested
 * property collections under matching keys. When properties are loaded, onPropertiesSet rebuilds
 * those wrappers and then fills in a schema from the calculations if none was stored. The schema
 * also serves as the calculator's attribute list: Resolve looks attributes up by name and
 * enumeration returns them.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.session;

namespace alnevan.galnelio.app.calculation
{
    [Bindable(true)]
    public class Calculator : Propertied, IEntityDefAttributeProvider, IEnumerable<IEntityDefAttribute>, IEnumerable, IBuild
    {
        #region Ctor

        /// <summary>
        /// These wrapper fields stay null until a setter or onPropertiesSet fills them; the getters
        /// turn null into null or into an empty ordered collection.
        /// </summary>
        private Grouping _grouping;
        private VariablesDirective _variables;

        private CalculationCollection _calculations;
        private CalculationAttributeCollection _schema;

        public Calculator( ) : base( "Calculator" )
        {

        }

        public Calculator( PropertyCollection properties ) : base( properties )
        {
        }
        #endregion

        #region Properties

        [Bindable( true )]
        public string Name()
        {
            return Properties.String( "Name" );
        }

        public Calculator Name( string name )
        {
            Properties.String( "Name", name );
            return this;
        }


        [Bindable( true )]
        [EntityDefEditor( true, true )]
        public string EntityDef()
        {
            return Properties.String( "EntityDef" );
        }

        public Calculator EntityDef( string entityDef )
        {
            Properties.String( "EntityDef", entityDef );
            return this;
        }

        [Bindable( true )]
        public IEnumerable<string> EntityDefs()
        {
            return Properties.Strings( "EntityDefs", false );
        }

        /// <summary>
        /// Stores the single string under the same "EntityDefs" key that the list overload writes.
        /// </summary>
        public Calculator EntityDefs( string entityDefs )
        {
            Properties.String( "EntityDefs", entityDefs );
            return this;
        }

        public Calculator EntityDefs( IEnumerable<string> entityDefs )
        {
            Properties.Strings( "EntityDefs", entityDefs, false );
            return this;
        }

        [Bindable( true )]
        public bool? Remove()
        {
            // When "Remove" is unset this returns false, not null, even though the return type is
            // nullable.
            return Properties.BoolOrDefault( "Remove" , false );
        }

        public Calculator Remove( bool remove )
        {
            Properties.Bool( "Remove", remove );
            return this;
        }

        [Bindable( true )]
        public Grouping Grouping()
        {
            return _grouping;
        }

        public Calculator Grouping( Grouping grouping )
        {
            // The nested properties are stored first and the wrapper second, so Grouping() returns
            // the object that was passed in.
            Properties.Properties( "Grouping", grouping?.Properties);
            _grouping = grouping;
            return this;
        }


        [Bindable( true )]
        public VariablesDirective Variables()
        {
            return _variables;
        }

        public Calculator Variables( VariablesDirective variables )
        {
            _variables = variables;
            Properties.Properties( "Variables", variables?.Properties );
            return this;
        }

        #endregion

        #region Calculation Methods

        [Bindable(false)]
        public bool HasCalculations()
        {
            // Returns false both when the collection was never created and when it is empty.
            return _calculations != null && _calculations.Count() > 0;
        }

        [Bindable(true)]
        public IOrdered<Calculation> Calculations()
        {
           // Returns the shared empty ordered collection rather than null, so callers can
           // enumerate without checking.
           return _calculations ?? OrderedHelper<Calculation>.Empty;
        }

        public Calculator Calculation(Calculation calculation )
        {
            createCalculations();
            _calculations.Add( calculation );
            return this;
        }

        private void createCalculations( )
        {
            if( _calculations == null )
            {
                // The collection is created lazily under "Calculations", the same key that
                // onPropertiesSet reads back.
                _calculations = new CalculationCollection( Properties.New( "Calculations" ) );
            }
        }

        #endregion

        #region Schema methods

        /// <summary>
        /// Gets the Schema for the calculator, or an empty collection if there is no schema.
        /// </summary>
        /// <returns>Schema (never null)</returns>
        [Bindable( true )]
        public IOrdered<CalculationAttribute> Schema()
        {
            return _schema ?? OrderedHelper<CalculationAttribute>.Empty;
        }

        public Calculator Schema( CalculationAttribute schemaAttribute )
        {
            createSchema();
            _schema.Add( schemaAttribute );
            return this;
        }


        private void createSchema()
        {
            if( _schema == null )
            {
                // Created under "Schema", so any attributes added here are written into the
                // calculator's properties.
                _schema = new CalculationAttributeCollection( Properties.New( "Schema" ) );
            }
        }
        #endregion

        #region Other Methods

        protected override void onPropertiesSet()
        {
            // The base runs first; the nested collections are read only after that.
            base.onPropertiesSet();
            // A field is replaced only when its key is present; a missing key leaves the field as
            // it was.
            PropertyCollection variables = Properties.Properties( "Variables" );
            if( variables != null )
                _variables = new VariablesDirective( variables );
            PropertyCollection calculations = Properties.Properties( "Calculations" );
            if( calculations != null )
                _calculations = new CalculationCollection( calculations );
            PropertyCollection grouping = Properties.Properties( "Grouping" );
            if( grouping != null )
                _grouping = new Grouping( grouping );
            PropertyCollection schemaCollection = Properties.Properties( "Schema" );
            if( schemaCollection != null )
                _schema = new CalculationAttributeCollection( schemaCollection );
            // Must come after _calculations and _schema are loaded, because it reads both.
            checkSchema();
        }

        /// <summary>
        /// Verifies that the calculator has a schema.
        /// If it does not have one (e.g. an old definition) one is created based on the calculations.
        /// </summary>
        private void checkSchema()
        {
            // Example: a stored definition with two calculations and no "Schema" key gets a schema
            // of two attributes. They carry the calculations' names and data types, in the same
            // order, and are written under "Schema".
            if ( !Schema().Any() && Calculations().Any() )
            {
                foreach ( Calculation calculation in Calculations() )
                {
                    CalculationAttribute schemaAttr = new CalculationAttribute()
                        .Name( calculation.Name() )
                        .DataType( calculation.DataType() );
                    Schema( schemaAttr );
                }
            }
        }

        #endregion

        public IEntityDefAttribute Resolve( string path )
        {
            if (Schema() != null && Schema().Any())
            {
                // Compares path to attribute names using case-sensitive string Equals. It returns
                // null when no attribute matches or when the schema is empty.
                return Schema().FirstOrDefault(a => a.Name().Equals(path)); 
            }
            return null;
        }

        public IEnumerator<IEntityDefAttribute> GetEnumerator()
        {
            // Enumerates the schema attributes, which is an empty sequence when no schema exists.
            return this.Schema().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Schema().GetEnumerator();
        }

        void IBuild.Prepare()
        {
            // Makes sure both nested collections exist, so they are present in the properties even
            // when they are empty.
            createCalculations();
            createSchema();
        }
    }
}
