/*
 * Points at a query by name and adds options for running it: a partition, paging through skip and
 * take, flags to disable explicits or ignore conditions, a list of explicit data paths, and a
 * parts reference. Scalar values sit directly in the property collection under string keys. The
 * explicit list and the parts reference are cached wrappers rebuilt in onPropertiesSet. The
 * explicit list is created lazily when paths are added or when IBuild.Prepare runs.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class QueryReference : Propertied, IBuild, IAppPartReference
    {
        private static class Names
        {
            public const string Reference = "Reference";
        }

        /// <summary>
        /// Null until explicits are read from properties, added, or created by Prepare; until then
        /// Explicits() returns null.
        /// </summary>
        private ExplicitCollection _explicits;

        private PartsReference _partReference;

        public QueryReference() : base(QueryReference.Names.Reference)
        {

        }

        public QueryReference(PropertyCollection properties) : base(properties)
        {

        }

        [Bindable(true)]
        [QueryEditor]
        public string Query()
        {
            return Properties.String("Query");
        }

        public QueryReference Query(string query)
        {
            Properties.String("Query", query);
            return this;
        }

        /// <summary>
        /// The name is the query name itself, so the two always agree.
        /// </summary>
        public string Name()
        {
            return Query();
        }

        [Bindable(true)]
        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        public QueryReference PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        /// <summary>
        /// Falls back to the caller's default when Skip is unset, so SkipOrDefault(0) returns 0 for
        /// a new reference, while Skip() returns null in that case.
        /// </summary>
        [Bindable(false)]
        public int SkipOrDefault(int defaultSkip)
        {
            return Properties.IntOrDefault("Skip", defaultSkip).Value;
        }

        [Bindable(true)]
        public int? Skip()
        {
            return Properties.IntOrDefault("Skip");
        }

        public QueryReference Skip(int skip)
        {
            Properties.Int("Skip", skip);
            return this;
        }

        /// <summary>
        /// Same fallback for Take; TakeOrDefault(50) gives 50 until Take(n) is set.
        /// </summary>
        [Bindable(false)]
        public int TakeOrDefault(int defaultTake)
        {
            return Properties.IntOrDefault("Take", defaultTake).Value;
        }

        [Bindable(true)]
        public int? Take()
        {
            return Properties.IntOrDefault("Take");
        }

        public QueryReference Take(int take)
        {
            Properties.Int("Take", take);
            return this;
        }

        [Bindable(true)]
        public bool DisableExplicits()
        {
            // A missing flag reads as false.
            return Properties.BoolOrDefault("DisableExplicits", false).GetValueOrDefault();
        }

        public QueryReference DisableExplicits(bool value)
        {
            Properties.Bool("DisableExplicits", value);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<Explicit> Explicits()
        {
            return _explicits;
        }

        /// <summary>
        /// Forwards to the sequence overload; the cast selects that overload instead of recursing
        /// into this one.
        /// </summary>
        public QueryReference DataExplicits(params string[] paths)
        {
            return DataExplicits((IEnumerable<string>)paths);
        }

        public QueryReference DataExplicits(IEnumerable<string> paths)
        {
            // Each path becomes a DataExplicit appended in order. The list is created on the first
            // path, so an empty sequence leaves Explicits() null.
            foreach (var path in paths)
            {
                var explicitData = new DataExplicit(path);
                addExplicit(explicitData);
            }

            return this;
        }

        private void addExplicit(Explicit explicitData)
        {
            createExplicits();
            _explicits.Add(explicitData);
        }

        private void createExplicits()
        {
            // Creates the Explicits child only once so that later additions go to the same stored
            // list.
            if (_explicits == null)
                _explicits = new ExplicitCollection(Properties.New("Explicits"));
        }

        [Bindable(true)]
        public bool IgnoreConditions()
        {
            return Properties.BoolOrDefault("IgnoreConditions", false).Value;
        }

        public QueryReference IgnoreConditions(bool ignoreConditions)
        {
            Properties.Bool("IgnoreConditions", ignoreConditions);
            return this;
        }

        public PartsReference PartReference()
        {
            return _partReference;
        }

        public QueryReference PartReference(PartsReference partReference)
        {
            // Writes the child collection and the cache together; null clears both.
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var explicits = Properties.Properties("Explicits");
            if (explicits != null)
                _explicits = new ExplicitCollection(explicits);

            var partReference = Properties.Properties("PartReference");
            if (partReference != null)
                _partReference = new PartsReference(partReference);
        }

        void IBuild.Prepare()
        {
            createExplicits();
        }
    }
}
