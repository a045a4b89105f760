/*
 * Configures a "Process" directive: a parameter expression, a target app name, include and lock
 * flags for initiating and destination references, an ordered list of parameter paths and an
 * ordered list of reference filters. Scalar settings go straight into the base property bag under
 * the keys in Names. The two lists are wrapper collections created lazily over nested collections
 * in that bag. onPropertiesSet rebuilds both wrappers when their keys are present, and
 * IBuild.Prepare makes sure the parameter-path collection exists. Every setter returns the
 * directive so calls can be chained.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.process;
using alnevan.galnelio.hub.process;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable( true )]
    public class ProcessDirective : Directive, IBuild
    {
        /// <summary>
        /// Process is the directive name passed to the base constructor, and the rest are property
        /// keys. Changing a value changes which stored entry is read and written.
        /// </summary>
        private static class Names
        {
            public const string Process = "Process";
            public const string Parameters = "Parameters";
            public const string ParameterPaths = "ParameterPaths";
            public const string TargetAppName = "TargetAppName";
            public const string TargetAppLocked = "TargetAppLocked";
            public const string IncludeInitiatingReference = "IncludeInitiatingReference";
            public const string LockInitiatingReference = "LockInitiatingReference";
            public const string IncludeDestinationReference = "IncludeDestinationReference";
            public const string LockDestinationReference = "LockDestinationReference";
            public const string LockReferences = "LockReferences";
            public const string ReferenceFilters = "ReferenceFilters";
        }

        /// <summary>
        /// Both lists stay null until an item is added, Prepare runs (parameter paths only), or
        /// onPropertiesSet finds their nested collections.
        /// </summary>
        private ProcessParameterPathCollection? _parameterPaths;
        private ReferenceFilterCollection? _referenceFilters;

        public ProcessDirective ParameterPath( ProcessParameterPath parameterPath )
        {
            // Creates the collection on first use so the null-forgiving Add below has a target.
            createParameterPaths();
            _parameterPaths!.Add( parameterPath );
            return this;
        }

        private void createParameterPaths()
        {
            if ( _parameterPaths == null )
            {
                // The nested collection is stored under ParameterPaths, the same key
                // onPropertiesSet reads back.
                _parameterPaths = new ProcessParameterPathCollection( Properties.New( Names.ParameterPaths ) );
            }
        }

        public ProcessDirective RemoveParameterPath( ProcessParameterPath parameterPath )
        {
            // No collection is created here. Removing requires that ParameterPath, Prepare or
            // onPropertiesSet has already created it.
            _parameterPaths!.Remove( parameterPath );
            return this;
        }

        [ Bindable( true ) ]
        public IOrdered<ProcessParameterPath> ParameterPaths()
        {
            // Returns the shared empty helper when no path exists yet, and leaves the directive
            // unchanged.
            return _parameterPaths ?? OrderedHelper<ProcessParameterPath>.Empty;
        }

        [ Bindable(true) ]
        [ ExpressionEditor ]
        public string? Parameters()
        {
            return Properties.String( Names.Parameters );
        }

        public ProcessDirective Parameters( string? parameters )
        {
            Properties.String( Names.Parameters, parameters );
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string? TargetAppName()
        {
            return Properties.String( Names.TargetAppName );
        }

        public ProcessDirective TargetAppName( string? defaultEntityFlow )
        {
            Properties.String( Names.TargetAppName, defaultEntityFlow );
            return this;
        }

        [Bindable( true )]
        public bool? TargetAppLocked()
        {
            return Properties.BoolOrDefault( Names.TargetAppLocked );
        }

        /// <summary>
        /// The flag setters take a plain bool, while the getters return bool? from BoolOrDefault
        /// called without a default argument.
        /// </summary>
        public ProcessDirective TargetAppLocked( bool value )
        {
            Properties.Bool( Names.TargetAppLocked, value );
            return this;
        }

        public bool? IncludeInitiatingReference()
        {
            return Properties.BoolOrDefault( Names.IncludeInitiatingReference );
        }

        public ProcessDirective IncludeInitiatingReference( bool destinationDocSelected )
        {
            Properties.Bool( Names.IncludeInitiatingReference, destinationDocSelected );
            return this;
        }

        [ Bindable( true ) ]
        public bool? LockInitiatingReference()
        {
            return Properties.BoolOrDefault( Names.LockInitiatingReference );
        }

        public ProcessDirective LockInitiatingReference( bool lockInitiatinDoc )
        {
            Properties.Bool( Names.LockInitiatingReference, lockInitiatinDoc );
            return this;
        }

        [Bindable( true )]
        public bool? IncludeDestinationReference()
        {
            return Properties.BoolOrDefault( Names.IncludeDestinationReference );
        }

        public ProcessDirective IncludeDestinationReference( bool initDocSelected )
        {
            Properties.Bool( Names.IncludeDestinationReference, initDocSelected );
            return this;
        }

        [ Bindable( true ) ]
        public bool? LockDestinationReference()
        {
            return Properties.BoolOrDefault( Names.LockDestinationReference );
        }

        public ProcessDirective LockDestinationReference( bool lockDestinationDoc )
        {
            Properties.Bool( Names.LockDestinationReference, lockDestinationDoc );
            return this;
        }

        [ Bindable( true ) ]
        public bool? LockReferences()
        {
            return Properties.BoolOrDefault( Names.LockReferences );
        }

        public ProcessDirective LockReferences( bool value )
        {
            Properties.Bool( Names.LockReferences, value );
            return this;
        }
        public ProcessDirective ReferenceFilter( ReferenceFilter filter )
        {
            // Follows the same lazy pattern as parameter paths: the filter collection is created
            // under ReferenceFilters on the first add.
            createFilters();
            _referenceFilters!.Add( filter );
            return this;
        }

        private void createFilters()
        {
            if( _referenceFilters == null )
            {
                _referenceFilters = new ReferenceFilterCollection( Properties.New( Names.ReferenceFilters ) );
            }
        }

        public ProcessDirective RemoveFilter( ReferenceFilter filter )
        {
            // As with RemoveParameterPath, this expects the filter collection to exist already,
            // created by ReferenceFilter or onPropertiesSet.
            _referenceFilters!.Remove( filter );
            return this;
        }

        public IOrdered<ReferenceFilter> ReferenceFilters()
        {
            return _referenceFilters ?? OrderedHelper<ReferenceFilter>.Empty;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public ProcessDirective() 
            : base( Names.Process )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public ProcessDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebinds the wrappers to the nested collections found after new properties are set. A
            // missing key leaves the current field untouched.
            PropertyCollection? processParametersCollection = Properties.Properties( Names.ParameterPaths );
            if( processParametersCollection != null )
            {
                _parameterPaths = new ProcessParameterPathCollection( processParametersCollection );
            }

            PropertyCollection? filtersCollection = Properties.Properties( Names.ReferenceFilters );
            if( filtersCollection != null )
            {
                _referenceFilters = new ReferenceFilterCollection( filtersCollection );
            }
        }

        void IBuild.Prepare()
        {
            // Only the parameter-path collection is built here. Reference filters are still
            // created on the first add or by onPropertiesSet.
            createParameterPaths();
        }
    }
}
