// Stand-in for DevExpress.DataAccess (Json, ObjectBinding, DataFederation, Sql): only the data source types and
// members alnevan.reporting.devexpress and kBuilder call. A JSON source reads its text or file; DataRows turns
// any source into the rows a report prints.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace DevExpress.DataAccess
{
    /// <summary>A named data component that a report keeps in its component storage.</summary>
    public abstract class DataComponentBase : Component
    {
        public string Name { get; set; }
    }
}

namespace DevExpress.DataAccess.Json
{
    using DevExpress.DataAccess;

    public abstract class JsonSourceBase
    {
        public abstract string GetJsonString();
    }

    public class CustomJsonSource : JsonSourceBase
    {
        public string Json { get; }

        public CustomJsonSource(string json)
        {
            Json = json;
        }

        public override string GetJsonString()
        {
            return Json;
        }
    }

    public class UriJsonSource : JsonSourceBase
    {
        public Uri Uri { get; }

        public UriJsonSource(Uri uri)
        {
            Uri = uri;
        }

        /// <summary>Only file URIs are read; the report process reads its cached data files this way.</summary>
        public override string GetJsonString()
        {
            if (Uri == null)
            {
                return null;
            }
            if (!Uri.IsFile)
            {
                throw new NotSupportedException($"Only file URIs can be read: {Uri}");
            }
            return File.ReadAllText(Uri.LocalPath);
        }
    }

    public enum JsonNodeType
    {
        Object,
        Array,
        Property
    }

    /// <summary>One node of a JSON source's schema: a property, or an object or array holding nodes.</summary>
    public class JsonSchemaNode
    {
        public string Name { get; set; }

        public bool Selected { get; set; }

        public JsonNodeType NodeType { get; set; }

        public Type Type { get; set; }

        public List<JsonSchemaNode> Nodes { get; } = new List<JsonSchemaNode>();

        public void AddChildren(params JsonSchemaNode[] nodes)
        {
            Nodes.AddRange(nodes);
        }
    }

    public class JsonDataSource : DataComponentBase
    {
        public JsonSourceBase JsonSource { get; set; }

        public JsonSchemaNode Schema { get; set; }
    }
}

namespace DevExpress.DataAccess.ObjectBinding
{
    using DevExpress.DataAccess;

    /// <summary>DataSource is either the objects themselves or, in a saved layout, only their type.</summary>
    public class ObjectDataSource : DataComponentBase
    {
        public object DataSource { get; set; }

        public string DataMember { get; set; }
    }
}

namespace DevExpress.DataAccess.DataFederation
{
    using DevExpress.DataAccess;

    public class Source
    {
        public string Name { get; set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public Source(string name, object dataSource)
        {
            Name = name;
            DataSource = dataSource;
        }
    }

    public enum FederationConditionType
    {
        Equal
    }

    public class FederationRelationColumnInfo
    {
        public string ParentKeyColumn { get; set; }

        public string NestedKeyColumn { get; set; }

        public FederationConditionType ConditionOperator { get; set; }
    }

    /// <summary>Joins the rows of a detail query to those of a master query on the key columns.</summary>
    public class FederationMasterDetailInfo
    {
        public string MasterQueryName { get; set; }

        public string DetailQueryName { get; set; }

        public List<FederationRelationColumnInfo> KeyColumns { get; } = new List<FederationRelationColumnInfo>();
    }

    public abstract class QueryNode
    {
        public string Alias { get; set; }

        /// <summary>The query's name: its alias.</summary>
        public string ActualName => Alias;

        public List<Source> Sources { get; } = new List<Source>();
    }

    /// <summary>A query that selects every column of one source.</summary>
    public class SelectNode : QueryNode
    {
    }

    /// <summary>Adding a query adds the sources it reads to the federation's sources, once per name.</summary>
    public class QueryNodeCollection : Collection<QueryNode>
    {
        private readonly FederationDataSource _owner;

        internal QueryNodeCollection(FederationDataSource owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, QueryNode item)
        {
            foreach (var source in item.Sources.Where(s => !_owner.Sources.Any(o => o.Name == s.Name)))
            {
                _owner.Sources.Add(source);
            }
            base.InsertItem(index, item);
        }

        public void AddRange(IEnumerable<QueryNode> queries)
        {
            foreach (var query in queries)
            {
                Add(query);
            }
        }
    }

    public class SelectNodeBuilder
    {
        private readonly Source _source;

        internal SelectNodeBuilder(Source source)
        {
            _source = source;
        }

        public SelectNodeBuilder SelectAllColumns()
        {
            return this;
        }

        public SelectNode Build(string alias)
        {
            var node = new SelectNode { Alias = alias };
            node.Sources.Add(_source);
            return node;
        }
    }

    public static class QueryBuildingExtensions
    {
        public static SelectNodeBuilder From(Source source)
        {
            return new SelectNodeBuilder(source);
        }
    }

    /// <summary>Joins several named sources; a report's DataMember names the query (and source) it reads.</summary>
    public class FederationDataSource : DataComponentBase
    {
        public Collection<Source> Sources { get; } = new Collection<Source>();

        public FederationDataSource()
        {
            Queries = new QueryNodeCollection(this);
        }

        public QueryNodeCollection Queries { get; }

        public List<FederationMasterDetailInfo> Relations { get; } = new List<FederationMasterDetailInfo>();

        /// <summary>The names of the queries the federation returns, as of the last RebuildResultSchema.</summary>
        public IReadOnlyList<string> ResultSchema { get; private set; } = new List<string>();

        public void RebuildResultSchema()
        {
            ResultSchema = Queries.Select(q => q.ActualName).ToList();
        }
    }
}

namespace DevExpress.DataAccess.Sql
{
    /// <summary>Where the SQL data source would connect; the reports here bind no SQL source.</summary>
    public enum ConnectionKind
    {
        None
    }
}
