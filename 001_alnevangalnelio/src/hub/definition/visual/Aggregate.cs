/*
 * Base for aggregate fields such as Average, Count, Max and Min. Each subclass supplies its
 * AggregateType and root key, while this class stores an assignment path, a query string, an
 * ordered list of query parameter paths and one where condition. Fluent setters return the derived
 * type T through a cast, so chains keep the concrete type. Parameter paths and the where condition
 * sit in lazily created wrappers that onPropertiesSet rebuilds after load, and IBuild.Prepare
 * makes sure the parameter path list exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

#nullable enable

namespace alnevan.galnelio.hub.definition.visual
{
    public abstract class Aggregate<T> : Field<T>, IQuery, IBuild where T : Aggregate<T>
    {	
        public abstract AggregateType AggregateType { get; }
        /// <summary>
        /// The subclasses shown here override this again with their own name, so "Aggregate" is
        /// only the fallback.
        /// </summary>
        public override string Type => Names.Aggregate;

        #region AssignmentPath

        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public virtual string? AssignmentPath()
        {
            return Properties.String(Names.AssignmentPath);
        }

        public T AssignmentPath(string? pathTo)
        {
            Properties.String(Names.AssignmentPath, pathTo);
            // The constraint T : Aggregate<T> makes this cast succeed when a subclass passes
            // itself as T, as Average : Aggregate<Average> does; the ! only silences the nullable
            // warning.
            return (this as T)!;
        }

        #endregion

        #region Query

        [System.ComponentModel.Bindable(true)]
        [QueryEditor]
        public string? Query()
        {
            return Properties.String(Names.Query);
        }

        public T Query(string? query)
        {
            Properties.String(Names.Query, query);
            return (this as T)!;
        }

        #endregion

        #region QueryParameterPaths

        private QueryParameterPathCollection? _queryParameterPaths;

        public T QueryParameterPath(QueryParameterPath queryParameterPath)
        {
            createQueryParameterPaths();
            _queryParameterPaths!.Add(queryParameterPath);

            return (this as T)!;
        }

        [System.ComponentModel.Bindable(true)]
        public IOrdered<QueryParameterPath> QueryParameterPaths() => _queryParameterPaths ?? OrderedHelper<QueryParameterPath>.Empty;

        /// <summary>
        /// Null-conditional, so removing before any path was added does nothing instead of
        /// throwing.
        /// </summary>
        public T RemoveQueryParameterPath(QueryParameterPath queryParameterPath)
        {
            _queryParameterPaths?.Remove(queryParameterPath);
            return (this as T)!;
        }

        private void createQueryParameterPaths()
        {
            if (_queryParameterPaths == null)
            {
                _queryParameterPaths = new QueryParameterPathCollection(Properties.New("QueryParameterPaths")!);
            }
        }

        #endregion
		
        #region Where
        protected ConditionCollection? _where;

        [System.ComponentModel.Bindable(true)]
        public Condition? Where() => _where?.FirstOrDefault();

        /// <summary>
        /// Clears existing conditions before adding, so at most one is kept. Where(a) followed by
        /// Where(b) leaves only b, and Where(null) empties the list without creating one when none
        /// exists.
        /// </summary>
        public T Where(Condition? where)
        {
            _where?.Clear();

            if (where != null)
            {
                if (_where == null)
                {
                    _where = new ConditionCollection(Properties.New(Names.Where)!);
                }

                _where.Add(where);
            }

            return (this as T)!;
        }

        #endregion

        public Aggregate(string name) : base(name)
        {
        }

        public Aggregate(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var queryParameterPathPropertyCollection = Properties.Properties("QueryParameterPaths");
            if (queryParameterPathPropertyCollection != null)
            {
                _queryParameterPaths = new QueryParameterPathCollection(queryParameterPathPropertyCollection);
            }

            var wherePropertyCollection = Properties.Properties(Names.Where);
            if (wherePropertyCollection != null)
            {
                _where = new ConditionCollection(wherePropertyCollection);
            }
        }

        /// <summary>
        /// Only the parameter path list is created up front; the where collection stays null until
        /// a condition is set or loaded.
        /// </summary>
        void IBuild.Prepare()
        {
            createQueryParameterPaths();
        }

        private static class Names
        {
            public const string Aggregate = "Aggregate";
            public const string AssignmentPath = "AssignmentPath";
            public const string Query = "Query";
            public const string QueryParameterPaths = "QueryParameterPaths";
            public const string Where = "Where";
        }
    }
}
