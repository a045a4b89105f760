/*
 * Defines the abstract per-thread runtime context that the hub's expression, mapping, directive,
 * persistence and formatting code reach through one object. The class only holds the two providers
 * passed to it, a few settable flags and the logic that walks up the chain of previous contexts.
 * Every other data-access, tokenizing, date/time and domain member is abstract and must be
 * supplied by a derived class. The class also adapts itself to the parsed-expression interfaces it
 * implements, forwarding their query entry point to its own Query.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.defaulting;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;
using alnevan.galnelio.threading;
using System;
using System.Collections.Generic;
using System.Threading;
using alnevan.galnelio.hub.data;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.hub.persistence;
using Newtonsoft.Json;
using ExecutionContext = System.Threading.ExecutionContext;

namespace alnevan.galnelio.hub {
  public abstract class RuntimeContext : ThreadContext<RuntimeContext>, IRuntimeContext, IParsedExpressionContextAdapter, IParsedExpressionEntityDataProvider, IConversionProvider {
    /// <summary>
    /// Unpacks only ContextProvider and MetadataProvider from the arguments object and chains to
    /// the two-provider constructor, so both construction paths end in the same initialisation.
    /// </summary>
    public RuntimeContext(RuntimeContextArguments arguments) : this(arguments.ContextProvider, arguments.MetadataProvider) {
    }

    /// <summary>
    /// Passes true to the ThreadContext base and stores the two providers. ContextFactory,
    /// IsDefinitionContext and PartitionId keep their defaults (null, false and 0) until a caller
    /// or derived class sets them.
    /// </summary>
    public RuntimeContext(IHubContextProvider contextProvider, IHubContextMetadataProvider metadataProvider) : base(true) {
      this.ContextProvider = contextProvider;
      this.MetadataProvider = metadataProvider;
    }

    public IHubContextProvider ContextProvider { get; protected set; }

    public IHubContextMetadataProvider MetadataProvider { get; protected set; }

    public ContextFactory ContextFactory { get; set; }

    /// <summary>
    /// When true, ResolveDefinitionHubDef stops at this context instead of continuing to the
    /// previous one.
    /// </summary>
    public bool IsDefinitionContext { get; set; }

    /// <summary>
    /// The setter is protected, so the value stays 0 unless a derived class assigns it.
    /// </summary>
    public long PartitionId { get; protected set; }

    public abstract alnevan.galnelio.hub.HubPathInfo HubPathInfo { get; protected set; }

    public abstract alnevan.galnelio.hub.entity.EntityData[] EntityDatas { get; protected set; }

    /// <summary>
    /// Walks the Previous chain from this context outward and returns the HubPathInfo of the first
    /// context marked as a definition context. If no context is marked, it returns the outermost
    /// one's. For example, with chain C3 → C2 (IsDefinitionContext) → C1, a call on C3 recurses
    /// once and returns C2.HubPathInfo, while a call on C1 returns C1's own.
    /// </summary>
    public HubPathInfo ResolveDefinitionHubDef() {
      // A null Previous ends the recursion, so a root context that is not a definition context
      // still yields a value instead of failing.
      if (this.IsDefinitionContext || this.Previous == null) {
        return this.HubPathInfo;
      }
      return this.Previous.ResolveDefinitionHubDef();
    }

    public abstract DateTime GetCurrentDateTimeForAccount();

    public abstract alnevan.galnelio.timezone.TimeZone GetDomainTimeZone();

    public abstract alnevan.galnelio.session.SessionInstance GetGalnelioSession();

    public abstract List<RemovedEntityInfo> GetRemovedEntities(long entityId);

    public abstract alnevan.galnelio.entity.ICompiledEntityDef GetEntityDef(string entityDefName);

    public abstract alnevan.galnelio.currency.CurrencyDefinition GetCurrencyDefinition(string currencyCode);


    public abstract alnevan.galnelio.hub.entity.EntityData GetDomainPartitionEntityData(long partitionId);

    public abstract alnevan.galnelio.hub.entity.EntityData GetPartitionEntityData(long partitionId);

    public abstract alnevan.galnelio.hub.entity.EntityData TryGetPartitionEntityData(long partitionId);

    public abstract alnevan.galnelio.hub.entity.EntityData GetAccountContactEntityData();

    public abstract alnevan.galnelio.hub.entity.EntityData GetAccountCompanyEntityData();

    public abstract alnevan.galnelio.hub.entity.EntityData GetDomainCompanyEntityData();

    public abstract String Culturize(string appName, string token);

    public abstract long GetContactEntityId();

    public abstract List<FileItem> GetPortableViews(long entityId, bool batchFiles = false,
      bool evaluateConditionals = false);

    public abstract string ResolvePartitionIdToPath(long partitionId);

    public abstract PartitionTreeItem FindDomainPartition(long partitionId);

    public abstract EntityDefAttribute ResolveAttributeDef(ICompiledEntityDef compiledEntityDef, string path,
      Func<string, ICompiledEntityDef> entityDefResolver = null);

    public abstract IEnumerable<AggregateInfo> GetAggregateInfos(IEnumerable<string> entityDefs);

    /// <summary>
    /// Differs from the next overload only by the replaceLegacyStyle flag. Both default to no path
    /// resolver, no source path, no defaults and newline-to-HTML-break replacement.
    /// </summary>
    public abstract String Tokenize(string token, string appName, EntityData navigateEntityData,
      EntityData entityData,
      Func<EntityData, HubPathInfo> getHubPathInfo = null, EntityData sourcePath = null, bool useDefaults = false, bool replaceNewLineWithHtmlBreak = true);

    public abstract string Tokenize(string token, string appName, EntityData navigateEntityData, EntityData entityData,
      bool replaceLegacyStyle, Func<EntityData, HubPathInfo> getHubPathInfo = null, EntityData sourcePath = null,
      bool useDefaults = false, bool replaceNewLineWithHtmlBreak = true);

    public abstract IEnumerable<Entity> ExecuteDataSource(DataSource dataSource, DataSourceCriteria criteria,
      IEnumerable<long> entityIds);

    public abstract String GetActiveCostUnitName(EntityData entityData);

    public abstract byte[] GetFileContentByGuid(Guid fileGuid);

    public abstract HubPathInfo GetHubPathInfo(String hubPath, bool includeSuppressed = false);

    public abstract EntityData[] Query(Query query, IEnumerable<QueryParameter> queryParameters = null);

    public abstract void FillDefaults(EntityData entityData, FillDefaultsContext fillDefaultsContext = null);

    public abstract void Fill(IEnumerable<EntityData> entityDatas, params string[] dataExplicits);

    public abstract EntityData MergeMarkups(EntityData sourceMarkupEntityData, EntityData targetMarkupEntityData);

    public abstract void ToTextMapperMap(EntityData toEntityData, string toPath, EntityData[] fromEntityDatas, string fromPath,
      MappingToText toText = null, string appName = null);

    public abstract void ToTextMapperMap(EntityData toEntityData, string toPath, EntityData fromEntityData, string fromPath, MappingToText toText = null,
      string appName = null);

    public abstract void Map(IRuntimeMappingContext mappingContext);

    public abstract PersistEntry Persist(EntityData entityData, params PersistenceOption[] persistenceOptions);

    public abstract PersistEntry Persist(EntityData[] entityData, params PersistenceOption[] persistenceOptions);

    public abstract EntityData GetBindingSourceEntity(string name);

    public abstract void Handle(IRuntimeDirectiveContext context, IEnumerable<Directive> directives);

    public abstract void Handle(IRuntimeDirectiveContext context, params Directive[] directives);

    public abstract void Handle(IRuntimeDirectiveContext context, IEnumerable<Directive> directives,
      bool createVariableStore);

    /// <summary>
    /// The second New overload adds a disableEvents flag. Both overloads take the event together
    /// with the entity data it applies to and return an array of entity data.
    /// </summary>
    public abstract EntityData[] New(NewEvent newEvent, EntityData[] entityDatas);

    public abstract EntityData[] New(NewEvent newEvent, bool disableEvents, EntityData[] entityDatas);

    public abstract string DomainKey { get; }
    public abstract long DomainId { get; }

    public abstract string Username { get; }

    public abstract bool IsPartitionHosted { get; }

    /// <summary>
    /// Unlike the other domain members, this property is abstract with a public setter, so derived
    /// contexts must support reassignment.
    /// </summary>
    public abstract long DomainPartitionId { get; set; }

    public abstract long GetViewPartitionId();
    public abstract long GetViewDomainPartitionId();

    public abstract DateTime ConvertLocalDateTimeToUtc(DateTime dateTime);
    public abstract DateTime ConvertUtcDateTimeToLocal(DateTime dateTime);

    public abstract string FormatDateTime(DateTime? dateTime, DateHelper.DateTimeFormat format);
    public abstract string FormatDateTime(DateTime? dateTime, string format);

    public abstract DateTime ParseDateTime(string value);

    public abstract string GetEnvironmentName();

    public abstract string GetDomainServiceUri();

    /// <summary>
    /// Explicit implementation for the expression adapter. It calls the public Query with
    /// queryParameters left at its default of null, so expression code cannot pass parameters
    /// through this route.
    /// </summary>
    EntityData[] IParsedExpressionContextAdapter.Query(Query query) {
      return this.Query(query);
    }
  }
}
