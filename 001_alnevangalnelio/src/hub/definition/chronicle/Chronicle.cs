/*
 * Typed wrappers over a PropertyCollection tree that describes a chronicle: its initiated,
 * completed and error events, its engine with directives and sources, and app-info values. Scalar
 * values are read and written straight through Properties. Nested objects are cached in fields and
 * mirrored into Properties as named child nodes, so the field and the node must be set together.
 * onPropertiesSet rebuilds those fields from whatever child nodes exist. Lists are created on
 * first add, so reading a list that was never added to returns an empty ordered view and creates
 * no node.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.chronicle
{
	public class Chronicle : Propertied
	{
		/// <summary>
		/// Cached wrappers for the Initiated, Completed and Error child nodes; each stays null
		/// until its setter runs or onPropertiesSet finds the node.
		/// </summary>
		ChronicleEvent _initiated;
		ChronicleEvent _completed;
		ChronicleEvent _error;
		ChronicleEngine _engine;

		public Chronicle() : base("Chronicle")
		{
		}

		public Chronicle(PropertyCollection properties)
			: base(properties)
		{
		}

		[Bindable(true)]
		public ChronicleEvent Initiated()
			=> _initiated;

		public Chronicle Initiated(ChronicleEvent initiated)
		{
			// The child node is written before the field so the stored tree and the cached wrapper
			// name the same event; a null argument is passed on as null by the null-conditional
			// instead of throwing here.
			Properties.Properties("Initiated", initiated?.Properties);
			_initiated = initiated;
			return this;
		}

		[Bindable(true)]
		public ChronicleEvent Completed()
			=> _completed;

		public Chronicle Completed(ChronicleEvent completed)
		{
			Properties.Properties("Completed", completed?.Properties);
			_completed = completed;
			return this;
		}

		[Bindable(true)]
		public ChronicleEvent Error()
			=> _error;

		public Chronicle Error(ChronicleEvent error)
		{
			Properties.Properties("Error", error?.Properties);
			_error = error;
			return this;
		}

		/// <summary>
		/// AppName and EntityDef live only in Properties, so they need no field and no handling in
		/// onPropertiesSet.
		/// </summary>
		public string AppName()
			=> Properties.String("AppName");

		public Chronicle AppName(string appName)
		{
			Properties.String("AppName", appName);
			return this;
		}

		public string EntityDef()
			=> Properties.String("EntityDef");

		public Chronicle EntityDef(string entityDef)
		{
			Properties.String("EntityDef", entityDef);
			return this;
		}

		public ChronicleEngine Engine()
			=> _engine;

		public Chronicle Engine(ChronicleEngine engine)
		{
			// Both assignments are needed: Engine() reads only the field, while onPropertiesSet
			// and anything reading Properties see only the node.
			_engine = engine;
			Properties.Properties("Engine", engine?.Properties);
			return this;
		}

		/// <summary>
		/// A missing node leaves the matching field as it was rather than clearing it, so an
		/// earlier value survives a properties set that lacks that node.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var initiated = Properties.Properties("Initiated");
			if (initiated != null) _initiated = new ChronicleEvent(initiated);

			var completed = Properties.Properties("Completed");
			if (completed != null) _completed = new ChronicleEvent(completed);

			var error = Properties.Properties("Error");
			if (error != null) _error = new ChronicleEvent(error);

			var engine = Properties.Properties("Engine");
			if (engine != null) _engine = new ChronicleEngine(engine);
		}
	}

	public class ChronicleAppInfo : Propertied
	{
		Start _chronicleStart;

		public ChronicleAppInfo() : base(Names.ChronicleInfo)
		{
		}

		public ChronicleAppInfo(PropertyCollection properties)
			: base(properties)
		{
		}

		public string ChronicleAppName()
			=> Properties.String("ChronicleAppName");

		public ChronicleAppInfo ChronicleAppName(string appName)
		{
			Properties.String("ChronicleAppName", appName);
			return this;
		}

		public long PartitionId()
			=> Properties.Long("PartitionId");

		public ChronicleAppInfo PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		public long DomainPartitionId()
			=> Properties.Long("DomainPartitionId");

		public ChronicleAppInfo DomainPartitionId(long domainPartitionId)
		{
			Properties.Long("DomainPartitionId", domainPartitionId);
			return this;
		}

		public Start Start()
			=> _chronicleStart;

		public ChronicleAppInfo Start(Start start)
		{
			_chronicleStart = start;

			// start is dereferenced without a null check, so a null argument throws
			// NullReferenceException after _chronicleStart has already been set to null.
			Properties.Properties("Start", start.Properties);

			return this;
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var start = Properties.Properties("Start");
			if (start != null) _chronicleStart = new Start(start);
		}

		static class Names
		{
			public const string ChronicleInfo = "ChronicleInfo";
		}
	}

	public class ChronicleEngine : Propertied
	{
		DirectiveCollection _directives;
		ChronicleEngineSourceCollection _sources;

		public ChronicleEngine() : base("ChronicleEngine")
		{
		}

		public ChronicleEngine(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Falls back to ChronicleEngineType.Default when no EngineType value is stored.
		/// </summary>
		public ChronicleEngineType EngineType()
			=> Properties.EnumOrDefault("EngineType", ChronicleEngineType.Default);

		public ChronicleEngine EngineType(ChronicleEngineType engineType)
		{
			Properties.Enum("EngineType", engineType);
			return this;
		}

		public IOrdered<Directive> Directives()
			=> _directives ?? OrderedHelper<Directive>.Empty;

		public ChronicleEngine Directive(Directive directive)
		{
			// The Directives node is created on the first add; Sources below follows the same
			// rule.
			if (_directives == null)
				_directives = new DirectiveCollection(Properties.New("Directives"));

			_directives.Add(directive);
			return this;
		}

		public IOrdered<ChronicleEngineSource> Sources()
			=> _sources ?? OrderedHelper<ChronicleEngineSource>.Empty;

		public ChronicleEngine Source(ChronicleEngineSource source)
		{
			if (_sources == null)
				_sources = new ChronicleEngineSourceCollection(Properties.New("Sources"));

			_sources.Add(source);
			return this;
		}

		/// <summary>
		/// Absent Directives or Sources nodes leave the existing fields untouched.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var directives = Properties.Properties("Directives");

			if (directives != null) _directives = new DirectiveCollection(directives);

			var sources = Properties.Properties("Sources");

			if (sources != null) _sources = new ChronicleEngineSourceCollection(sources);
		}
	}

	public class ChronicleEngineSource : Propertied
	{
		public ChronicleEngineSource(PropertyCollection properties)
			: base(properties)
		{
		}

		public string Name()
			=> Properties.String("Name");

		public ChronicleEngineSource Name(string name)
		{
			Properties.String("Name", name);
			return this;
		}
	}

	public class ChronicleEngineSourceCollection : PropertiedCollection<ChronicleEngineSource>
	{
		public ChronicleEngineSourceCollection(PropertyCollection properties)
			: base(properties, createChronicleEngineSource)
		{
		}

		/// <summary>
		/// Only a node named Query becomes a ChronicleEngineSourceQuery; any other node name yields
		/// null.
		/// </summary>
		static ChronicleEngineSource createChronicleEngineSource(PropertyCollection properties)
		{
			if (properties.PropertyName == "Query") return
					new ChronicleEngineSourceQuery(properties);

			return null;
		}
	}

	/// <summary>
	/// Source backed by a query. The query wraps the child node named "Query" of this source.
	/// </summary>
	public class ChronicleEngineSourceQuery : ChronicleEngineSource
	{
		query.Query _query;

		public ChronicleEngineSourceQuery(PropertyCollection properties)
			: base(properties)
		{
		}

		public query.Query Query()
			=> _query;

		public ChronicleEngineSourceQuery Query(query.Query query)
		{
			_query = query;
			// query is dereferenced directly, so a null argument throws after _query has already
			// been set to null.
			Properties.Properties("Query", query.Properties);
			return this;
		}

		/// <summary>
		/// The child node named "Query" is passed to Query, so the query keeps its own node.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var query = Properties.Properties("Query");

			if (query != null) _query = new query.Query(query);
		}
	}

	public class ChronicleEvent : Propertied
	{
		DirectiveCollection _directives;

		public ChronicleEvent(string name) : base(name)
		{
		}

		public ChronicleEvent(PropertyCollection properties)
			: base(properties)
		{
		}

		public ChronicleEvent Directive(Directive directive)
		{
			// Ensures the Directives node exists before the add, so the first directive creates
			// it.
			createDirectives();
			_directives.Add(directive);
			return this;
		}

		void createDirectives()
		{
			if (_directives == null)
				_directives = new DirectiveCollection(Properties.New("Directives"));
		}

		public ChronicleEvent RemoveDirective(Directive directive)
		{
			// With no directives yet added this is a no-op instead of a NullReferenceException.
			_directives?.Remove(directive);
			return this;
		}

		[Bindable(true)]
		[resourcebuilder.attribute.IsSorted(false)]
		public IOrdered<Directive> Directives()
			=> _directives ?? OrderedHelper<Directive>.Empty;

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var directives = Properties.Properties("Directives");
			if (directives != null) _directives = new DirectiveCollection(directives);
		}
	}

	/// <summary>
	/// Map directive that adds a source name and a target entity definition name, both kept as
	/// plain strings in Properties.
	/// </summary>
	[Bindable(true)]
	public class ChronicleMapDirective : MapDirective
	{
		[Bindable(true)]
		public string Source()
			=> Properties.String("Source");

		public ChronicleMapDirective Source(string source)
		{
			Properties.String("Source", source);
			return this;
		}

		[Bindable(true)]
		[resourcebuilder.attribute.EntityDefEditor(true, true)]
		public string ToEntityDef()
			=> Properties.String("ToEntityDef");

		public ChronicleMapDirective ToEntityDef(string entityDefName)
		{
			Properties.String("ToEntityDef", entityDefName);
			return this;
		}

		/// <summary>
		/// Names resolves to the nested class below, which hides the inherited MapDirective Names,
		/// so the root node is named ChronicleMap.
		/// </summary>
		public ChronicleMapDirective() : base(Names.ChronicleMap)
		{
		}

		public ChronicleMapDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		public new static class Names
		{
			public const string ChronicleMap = "ChronicleMap";
		}
	}
}
