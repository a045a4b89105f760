/*
 * Holds the settings of a condition editor in its property collection: an app name and an entity
 * definition name as plain strings, plus two ordered child lists, one of explicits and one of
 * query parameter paths. Each list is wrapped lazily. Its wrapper field stays null until something
 * is added, Prepare runs for a build, or onPropertiesSet finds a stored child collection. Until
 * then, readers see a shared empty ordered list instead of null. Setters return the instance so
 * calls can be chained.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.resourcebuilder;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;
    [Bindable( true )]
    public class ConditionEditor : Field< ConditionEditor >, IBuild
    {
        private static class Names
        {
            public const string ConditionEditor = "ConditionEditor";
            public const string AppName = "AppName";
            public const string EntityDefName = "EntityDefName";
            public const string Explicits = "Explicits";
            public const string QueryParameterPaths = "QueryParameterPaths";
        }

        /// <summary>
        /// Null until first needed; once created it wraps the child collection stored under
        /// "Explicits", so each addition lands in the stored properties.
        /// </summary>
        private ExplicitCollection _explicits;
        private QueryParameterPathCollection _queryParameterPaths;

        [Bindable( true )]
        [AppNameEditor( false )]
        public string AppName() { return Properties.String( Names.AppName ); }

        public ConditionEditor AppName( string appName )
        {
            Properties.String( Names.AppName, appName );
            return this;
        }

        [Bindable( true )]
        public string EntityDefName() { return Properties.String( Names.EntityDefName ); }

        public ConditionEditor EntityDefName( string entityDefName )
        {
            Properties.String( Names.EntityDefName, entityDefName );
            return this;
        }

        [Bindable( true )]
        public IOrdered< Explicit > Explicits() { return _explicits ?? OrderedHelper< Explicit >.Empty; }

        /// <summary>
        /// Casting the params array makes the call resolve to the enumerable overload instead of
        /// calling this same method again.
        /// </summary>
        public ConditionEditor DataExplicits( params string[] paths ) { return DataExplicits( (IEnumerable< string >)paths ); }

        public ConditionEditor DataExplicits( IEnumerable< string > paths )
        {
            foreach( string path in paths )
            {
                // Null and empty paths are skipped; e.g. ("a", "", "b") adds two data explicits,
                // for "a" and then "b".
                if( !string.IsNullOrEmpty( path ) )
                {
                    DataExplicit dx = new DataExplicit( path );
                    addExplicit( dx );
                }
            }
            return this;
        }

        private void addExplicit( Explicit explicit0 )
        {
            // Creates the wrapper only on the first add; later adds reuse the same collection.
            createExplicits();
            _explicits.Add( explicit0 );
        }

        private void createExplicits()
        {
            if( _explicits == null )
            {
                _explicits = new ExplicitCollection( Properties.New( Names.Explicits ) );
            }
        }

        public ConditionEditor QueryParameterPath( QueryParameterPath queryParameterPath )
        {
            createQueryParameterPaths();
            _queryParameterPaths.Add( queryParameterPath );
            return this;
        }

        [Bindable( true )]
        public IOrdered< QueryParameterPath > QueryParameterPaths()
        {
            return _queryParameterPaths ?? OrderedHelper< QueryParameterPath >.Empty;
        }

        public ConditionEditor RemoveQueryParameterPath( QueryParameterPath queryParameterPath )
        {
            // Removing before any path was added does nothing, because there is no list yet to
            // remove from.
            if( _queryParameterPaths != null )
            {
                _queryParameterPaths.Remove( queryParameterPath );
            }
            return this;
        }

        private void createQueryParameterPaths()
        {
            if( _queryParameterPaths == null )
            {
                _queryParameterPaths = new QueryParameterPathCollection( Properties.New( Names.QueryParameterPaths ) );
            }
        }

        public override string Type { get { return Names.ConditionEditor; } }

        public ConditionEditor() : base( Names.ConditionEditor )
        {
        }

        public ConditionEditor( PropertyCollection properties ) : base( properties )
        {
        }

        /// <summary>
        /// Rebuilds both wrappers over child collections already present in the current properties;
        /// a missing child leaves its field as it was, to be created lazily later.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection explicits = Properties.Properties( Names.Explicits );
            if( explicits != null )
            {
                _explicits = new ExplicitCollection( explicits );
            }
            PropertyCollection queryParameterPaths = Properties.Properties( Names.QueryParameterPaths );
            if( queryParameterPaths != null )
            {
                _queryParameterPaths = new QueryParameterPathCollection( queryParameterPaths );
            }
        }

        /// <summary>
        /// Forces both child collections to exist before a build, so the properties carry both
        /// entries even when nothing was added to them.
        /// </summary>
        void IBuild.Prepare()
        {
            createExplicits();
            createQueryParameterPaths();
        }
    }
}
