/*
 * A hub event that carries a query request and its results: the query or a reference to one, named
 * parameters, entity range and count, marker, grouping results, matches, lift and extra data.
 * Simple values live directly in the event's property collection under the Names keys. Nested
 * objects are cached in fields that onPropertiesSet rebuilds from child collections, and their
 * setters keep the fields and those children in step. Setters return the event so calls can be
 * chained, and GetCacheKey serialises a clone with its request-specific identifiers zeroed.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.hub.query.match;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.query
{
    public class QueryEvent : HubEvent<QueryEvent>
    {
        /// <summary>
        /// Property keys for storage; renaming one changes what is read from and written to
        /// existing event data. Query doubles as the event name, while QueryEvent is the name given
        /// to the base constructors.
        /// </summary>
        private static class Names
        {
            public const string Query = "Query";
            public const string QueryEvent = "QueryEvent";
            public const string Reference = "Reference";
            public const string EntityCount = "EntityCount";
            public const string Parameters = "Parameters";
            public const string EntityRange = "EntityRange";
            public const string Taken = "Taken";
            public const string Marker = "Marker";
            public const string HubDef = "HubDef";
            public const string AutoSortType = "AutoSortType";
            public const string DomainKey = "DomainKey";
            public const string GroupingResults = "GroupingResults";
            public const string ClientRequestId = "ClientRequestId";
            public const string AdditionalDataStrings = "AdditionalDataStrings";
            public const string AdditionalDataPack = "AdditionalDataPack";
            public const string AdditionalJsonData = "AdditionalJsonData";
            public const string Matches = "Matches";
            public const string Lift = "Lift";
        }
        
        /// <summary>
        /// Cached wrappers over child property collections; each stays null until onPropertiesSet
        /// finds its child or a setter or adder creates it.
        /// </summary>
        private Query _query;
        private QueryReference _queryReference;
        private QueryParameters _queryParameters;
        private GroupingResultCollection _groupingResults;
        private MatchCollection _matches;
        private QueryLift _lift;

        public override string EventName => QueryEvent.Names.Query;

        public QueryEvent() : base(QueryEvent.Names.QueryEvent) { }
        public QueryEvent(HubPath hubPath) : base(QueryEvent.Names.QueryEvent, hubPath) { }
        public QueryEvent(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Rebuilds each cached wrapper from its child collection; a missing child leaves the field
        /// as it was rather than clearing it.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var queryProperties = Properties.Properties(QueryEvent.Names.Query);
            if (queryProperties != null)
                _query = new Query(queryProperties);

            var queryReferenceProperties = Properties.Properties(QueryEvent.Names.Reference);
            if (queryReferenceProperties != null)
                _queryReference = new QueryReference(queryReferenceProperties);

            var queryParameters = Properties.Properties(QueryEvent.Names.Parameters);
            if (queryParameters != null)
                _queryParameters = new QueryParameters(queryParameters);

            var groupingResultProperties = Properties.Properties(QueryEvent.Names.GroupingResults);
            if (groupingResultProperties != null)
                _groupingResults = new GroupingResultCollection(groupingResultProperties);

            var matchesProperties = Properties.Properties(QueryEvent.Names.Matches);
            if (matchesProperties != null)
                _matches = new MatchCollection(matchesProperties);

            var liftProperties = Properties.Properties(QueryEvent.Names.Lift);
            if (liftProperties != null)
                _lift = new QueryLift(liftProperties);
        }

        /// <summary>
        /// イベント送信元max取得可能なEntity取得範囲
        /// </summary>
        /// <returns></returns>
        public long[] EntityRange()
        {
            var str = Properties.String(QueryEvent.Names.EntityRange);
            if (string.IsNullOrEmpty(str))
                return null;

            // Reads the comma-joined string written by the setter, so "0,100" gives [0, 100]; a
            // missing or empty value returns null, and a non-numeric part makes long.Parse throw.
            return str.Split(',').Select(long.Parse).ToArray();
        }
        /// <summary>
        /// イベント送信元max取得可能なEntity取得範囲を指定
        /// EntityRangeは初回実行時にサーバーから非同期で返す
        /// </summary>
        /// <returns></returns>
        public QueryEvent EntityRange(params long[] entityRange)
        {
            // A null or empty array writes null instead of an empty string; otherwise the values
            // are joined with commas, so [0, 100] becomes "0,100".
            if (entityRange == null || entityRange.Length == 0)
                Properties.String(QueryEvent.Names.EntityRange, null);
            else
                Properties.String(QueryEvent.Names.EntityRange, string.Join(",", entityRange));

            return this;
        }

        public string HubDef()
        {
            return Properties.String(QueryEvent.Names.HubDef);
        }

        public QueryEvent HubDef(string hubDef)
        {
            Properties.String(QueryEvent.Names.HubDef, hubDef);
            return this;
        }

        /// <summary>
        /// An unset EntityCount reads as 0; Taken, Marker and ClientRequestId likewise fall back to
        /// 0 or Guid.Empty.
        /// </summary>
        public int EntityCount()
        {
            return Properties.IntOrDefault(QueryEvent.Names.EntityCount, 0).Value;
        }

        public QueryEvent EntityCount(int entityCount)
        {
            Properties.Int(QueryEvent.Names.EntityCount, entityCount);
            return this;
        }

        public int Taken()
        {
            return Properties.IntOrDefault(QueryEvent.Names.Taken, 0).Value;
        }

        public QueryEvent Taken(int taken)
        {
            Properties.Int(QueryEvent.Names.Taken, taken);
            return this;
        }

        public string DomainKey()
        {
            return Properties.String(QueryEvent.Names.DomainKey);
        }

        public QueryEvent DomainKey(string domainKey)
        {
            Properties.String(QueryEvent.Names.DomainKey, domainKey);
            return this;
        }

        public Guid ClientRequestId()
        {
            return Properties.GuidOrDefault(QueryEvent.Names.ClientRequestId, Guid.Empty).Value;
        }

        public QueryEvent ClientRequestId(Guid value)
        {
            Properties.Guid(QueryEvent.Names.ClientRequestId, value);
            return this;
        }

        public Query Query()
        {
            return _query;
        }

        /// <summary>
        /// Keeps the cached Query and the stored child collection in step; passing null clears the
        /// field and hands a null child to the property store.
        /// </summary>
        public QueryEvent Query(Query query)
        {
            _query = query;
            Properties.Properties(QueryEvent.Names.Query, query?.Properties);
            return this;
        }

        public QueryReference Reference()
        {
            return _queryReference;
        }

        public QueryEvent Reference(QueryReference reference)
        {
            _queryReference = reference;
            Properties.Properties(QueryEvent.Names.Reference, reference?.Properties);
            return this;
        }

        /// <summary>
        /// Returns null rather than an empty sequence when no parameter has been read or added.
        /// </summary>
        public IEnumerable<QueryParameter> Parameters()
        {
            return _queryParameters;
        }

        /// <summary>
        /// Creates the Parameters child on first use, then appends a ValueParameter with the given
        /// name and value; nothing here checks for repeated names.
        /// </summary>
        public QueryEvent Parameter(string name, string value)
        {
            if (_queryParameters == null)
                _queryParameters = new QueryParameters(Properties.New(QueryEvent.Names.Parameters));

            _queryParameters.Add(new ValueParameter().Name(name).Value(value));
            return this;
        }

        /// <summary>
        /// イベント送信元・クライアント上でキャッシュしているEntityの最大変更番号
        /// </summary>
        public long Marker()
        {
            // An unset marker reads as 0, the same value GetCacheKey writes so that the key
            // ignores it.
            return Properties.LongOrDefault(Names.Marker, 0).Value;
        }

        public QueryEvent Marker(long marker)
        {
            Properties.Long(Names.Marker, marker);
            return this;
        }

        public AutoSortType AutoSort()
        {
            // An unset value reads as AutoSortType.None.
            return Properties.EnumOrDefault(QueryEvent.Names.AutoSortType, AutoSortType.None);
        }

        public QueryEvent AutoSort(AutoSortType autoSort)
        {
            Properties.Enum(QueryEvent.Names.AutoSortType, autoSort);
            return this;
        }

        public override string GetEventLabel()
        {
            // The label is HubDef, a dash, then the query's name or, if that is null, its entity
            // def; hub "H" with a query named "Q" gives "H-Q", and a missing query gives "H-".
            var hubDefLabel = this.HubDef()?.ToString();
            var separator = "-";
            var queryLabel = this.Query()?.Name() ?? this.Query()?.EntityDef();
            return hubDefLabel + separator + queryLabel;
        }

        public IOrdered<GroupingResult> GroupingResults()
        {
            // Returns an empty ordered set instead of null when no grouping results exist, so
            // callers can enumerate without a null check.
            return _groupingResults ?? OrderedHelper<GroupingResult>.Empty;
        }

        public QueryEvent GroupingResult(GroupingResult result)
        {
            // Creates the GroupingResults child on the first add so the result is stored in the
            // event's properties.
            createGroupingResults();
            _groupingResults.Add(result);
            return this;
        }

        private void createGroupingResults()
        {
            if (_groupingResults == null)
                _groupingResults = new GroupingResultCollection(
                    Properties.New(QueryEvent.Names.GroupingResults));
        }

        public QueryEvent ClearMatches()
        {
            // Does nothing if matches were never created.
            _matches?.Clear();
            return this;
        }

        public QueryEvent Match(BaseMatch match)
        {
            createMatches();
            _matches.Add(match);
            return this;
        }
        
        public IOrdered<BaseMatch> Matches()
        {
            return _matches ?? OrderedHelper<BaseMatch>.Empty;
        }

        /// <summary>
        /// Only RangeMatch instances can be removed through this method; a missing collection is a
        /// no-op.
        /// </summary>
        public QueryEvent RemoveMatch(RangeMatch match)
        {
            _matches?.Remove(match);
            return this;
        }

        /// <summary>
        /// Lazily creates the Matches child collection; later calls reuse it.
        /// </summary>
        protected void createMatches()
        {
            if (_matches == null)
                _matches = new MatchCollection(Properties.New(QueryEvent.Names.Matches));
        }

        /// <summary>
        /// クエリに対して追加で送信するDataを取得
        /// </summary>
        /// <returns></returns>
        public EntityData[] AdditionalData()
        {
            // Reads the pair of keys AdditionalDataStrings and AdditionalDataPack together; the
            // setter writes the same pair, so the two keys must stay matched.
            return Properties.EntityDatas(
                QueryEvent.Names.AdditionalDataStrings,
                QueryEvent.Names.AdditionalDataPack);
        }

        /// <summary>
        /// クエリに対して追加で送信するDataを指定
        /// </summary>
        /// <returns></returns>
        public QueryEvent AdditionalData(EntityData[] entityDatas)
        {
            Properties.EntityDatas(
                QueryEvent.Names.AdditionalDataStrings,
                QueryEvent.Names.AdditionalDataPack, entityDatas);

            return this;
        }

        /// <summary>
        /// クエリに対して追加で送信するJsonを指定
        /// AdditionalData()と違い、GetHeaderStringsを使用しないので、GraphQLのInputのように使用可能
        /// </summary>
        /// <returns></returns>
        public string AdditionalJsonData()
        {
            return Properties.String(QueryEvent.Names.AdditionalJsonData);
        }

        /// <summary>
        /// クエリに対して追加で送信するJsonを指定
        /// AdditionalData()と違い、GetHeaderStringsを使用しないので、GraphQLのInputのように使用可能
        /// </summary>
        /// <returns></returns>
        public QueryEvent AdditionalJsonData(string additionalJsonData)
        {
            Properties.String(QueryEvent.Names.AdditionalJsonData, additionalJsonData);
            return this;
        }

        public QueryLift Lift()
        {
            return _lift;
        }

        public QueryEvent Lift(QueryLift lift)
        {
            // Writes the child collection and the cached field together; null clears both.
            Properties.Properties(Names.Lift, lift?.Properties);
            _lift = lift;
            return this;
        }

        /// <summary>
        /// QueryEventからClientRequestIdとEventIdをゼロ化した文字列を生成する
        /// このデータをhashにして利用するとRequestIdを無視したキャッシュとして利用できる
        /// </summary>
        /// <returns></returns>
        public string GetCacheKey()
        {

            // Works on a cloned property collection so that zeroing values leaves this event
            // untouched. ClientRequestId, EventId and Marker are reset, so two events that differ
            // only in those give the same Definition string.
            var cloneQueryEvent = new QueryEvent(this.Properties.Clone());
            cloneQueryEvent.ClientRequestId(System.Guid.Empty);
            cloneQueryEvent.EventId(System.Guid.Empty);
            cloneQueryEvent.Marker(0L);
            return cloneQueryEvent.Definition;
        }
    }
}
