/*
 * Declares the runtime services that hub code reaches through one context object: entity
 * definitions, partition and account lookups, tokenizing and culturizing text, queries, defaults,
 * mapping, persistence and directive handling. It also inherits the expression adapter, entity
 * data provider and conversion contracts, so one implementation serves expression evaluation too.
 * The directive and mapping contexts both extend it, so code written against this interface
 * accepts either. Most lookups take a partition id, a name or entity data and return entity data.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.currency;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.aspect;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.defaulting;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.hub.persistence;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.partition;
using alnevan.galnelio.session;
using alnevan.galnelio.timezone;

namespace alnevan.galnelio.hub {
  public interface IRuntimeContext: IParsedExpressionContextAdapter, IParsedExpressionEntityDataProvider, IConversionProvider {
    IHubContextMetadataProvider MetadataProvider { get; }
    IHubContextProvider ContextProvider { get; }
    /// <summary>
    /// ContextFactory is the only settable member here, so a caller can swap the factory on a live
    /// context; every other member is read-only.
    /// </summary>
    ContextFactory ContextFactory { get; set; }
    HubPathInfo HubPathInfo { get; }
    EntityData[] EntityDatas { get; }
    long PartitionId { get; }

    DateTime GetCurrentDateTimeForAccount();
    ICompiledEntityDef GetEntityDef(string entityDefName);
    EntityData GetDomainPartitionEntityData(long partitionId);
    EntityData GetPartitionEntityData(long partitionId);
    EntityData TryGetPartitionEntityData(long partitionId);
    EntityData GetAccountContactEntityData();
    EntityData GetAccountCompanyEntityData();
    timezone.TimeZone GetDomainTimeZone();
    SessionInstance GetGalnelioSession();

    string Culturize(string appName, string token);

    long GetContactEntityId();
    /// <summary>
    /// Both flags default to false when omitted.
    /// </summary>
    List<FileItem> GetPortableViews(long entityId, bool batchFiles = false, bool evaluateConditionals = false);
    string ResolvePartitionIdToPath(long partitionId);
    PartitionTreeItem FindDomainPartition(long partitionId);
    EntityDefAttribute ResolveAttributeDef(ICompiledEntityDef compiledEntityDef, string path, Func<string, ICompiledEntityDef> entityDefResolver = null);
    HubPathInfo ResolveDefinitionHubDef();
    IEnumerable<AggregateInfo> GetAggregateInfos(IEnumerable<string> entityDefs);
    /// <summary>
    /// This overload is chosen for calls of four to eight arguments unless the fifth is a bool;
    /// replaceNewLineWithHtmlBreak defaults to true and useDefaults to false.
    /// </summary>
    string Tokenize(string token, string appName, EntityData navigateEntityData, EntityData entityData, Func<EntityData, HubPathInfo> getHubPathInfo = null, EntityData sourcePath = null, bool useDefaults = false, bool replaceNewLineWithHtmlBreak = true);
    /// <summary>
    /// A bool in fifth position selects this overload, because replaceLegacyStyle is required here
    /// and the other overload has a Func in that slot; the trailing optional parameters keep the
    /// same defaults.
    /// </summary>
    string Tokenize(string token, string appName, EntityData navigateEntityData, EntityData entityData, bool replaceLegacyStyle, Func<EntityData, HubPathInfo> getHubPathInfo = null, EntityData sourcePath = null, bool useDefaults = false, bool replaceNewLineWithHtmlBreak = true);
    EntityData GetDomainCompanyEntityData();
    List<RemovedEntityInfo> GetRemovedEntities(long entityId);
    IEnumerable<Entity> ExecuteDataSource(DataSource dataSource, DataSourceCriteria criteria, IEnumerable<long> entityIds);
    byte[] GetFileContentByGuid(Guid fileGuid);
    string GetActiveCostUnitName(EntityData entityData);
    HubPathInfo GetHubPathInfo(string hubPath, bool includeSuppressed = false);
    /// <summary>
    /// Omitting the parameters passes null, not an empty sequence.
    /// </summary>
    EntityData[] Query(Query query, IEnumerable<QueryParameter> queryParameters = null);
    void FillDefaults(EntityData entityData, FillDefaultsContext fillDefaultsContext = null);
    /// <summary>
    /// dataExplicits is a params array, so a call with no names passes an empty array rather than
    /// null.
    /// </summary>
    void Fill(IEnumerable<EntityData> entityDatas, params string[] dataExplicits);
    EntityData MergeMarkups(EntityData sourceMarkupEntityData, EntityData targetMarkupEntityData);
    void ToTextMapperMap(EntityData toEntityData, string toPath, EntityData[] fromEntityDatas, string fromPath, definition.mapping.MappingToText toText = null, string appName = null);
    void ToTextMapperMap(EntityData toEntityData, string toPath, EntityData fromEntityData, string fromPath, definition.mapping.MappingToText toText = null, string appName = null);
    void Map(context.IRuntimeMappingContext context);
    PersistEntry Persist(EntityData entityData, params PersistenceOption[] persistenceOptions);
    PersistEntry Persist(EntityData[] entityData, params PersistenceOption[] persistenceOptions);
    EntityData GetBindingSourceEntity(string name);
    void Handle(IRuntimeDirectiveContext context, IEnumerable<Directive> directives);
    /// <summary>
    /// An argument already typed as Directive[] binds to this overload in normal form, since an
    /// identity conversion beats the conversion to IEnumerable.
    /// </summary>
    void Handle(IRuntimeDirectiveContext context, params Directive[] directives);
    void Handle(IRuntimeDirectiveContext context, IEnumerable<Directive> directives, bool createVariableStore);
    EntityData[] New(data.NewEvent newEvent, EntityData[] entityDatas);
    EntityData[] New(data.NewEvent newEvent, bool disableEvents, EntityData[] entityDatas);
  }
}
