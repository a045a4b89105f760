// Stand-in for DevExpress.DataAccess (Json, ObjectBinding, DataFederation, Sql): only the data source types and
// members alnevan.reporting.devexpress and kBuilder call. A JSON source reads its text or file; DataRows turns
// any source into the rows a report prints.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;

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
        public string Json { get; set; }

        public CustomJsonSource()
        {
        }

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
        public Uri Uri { get; set; }

        public UriJsonSource()
        {
        }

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

    public class JsonDataSource : DataComponentBase
    {
        public JsonSourceBase JsonSource { get; set; }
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

        public Source()
        {
        }

        public Source(string name, object dataSource)
            : this(name, dataSource, null)
        {
        }

        public Source(string name, object dataSource, string dataMember)
        {
            Name = name;
            DataSource = dataSource;
            DataMember = dataMember;
        }
    }

    public class SourceNodeCollection : Collection<Source>
    {
    }

    /// <summary>Joins several named sources; a report's DataMember names the source it reads.</summary>
    public class FederationDataSource : DataComponentBase
    {
        public SourceNodeCollection Sources { get; } = new SourceNodeCollection();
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
