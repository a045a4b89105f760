/*
 * Runs an items-iterate directive: it picks a set of items, optionally sorts them into groups, and
 * runs the directive's child directives once per item, each in a fresh child context. There are
 * two parallel pipelines, chosen by context.UseMetadata: one over plain EntityData and one over
 * EntityDataMetadata. Each pipeline resolves items, picks an IterateMethod, then either iterates
 * straight through or builds groups keyed by a formatted attribute string or by a related entity.
 * In grouping modes, each group sets variables in the thread's current VariableContext and runs
 * the grouping's pre-directives before its items and post-directives after them. Every child
 * context's Entries are appended to the parent context's Entries in the order the contexts run.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.directive.variable;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// Directive handler for an items-iterate directive, built with the next handler so it can sit
    /// in a DirectiveHandler chain.
    /// </summary>
    public class ItemsIterateHandler : DirectiveHandler
    {
        /// <summary>
        /// The same directive object the base class receives, kept with its concrete type so that
        /// Entities, Path, Grouping, Directives and the other settings can be read without casting.
        /// </summary>
        private ItemsIterateDirective _itemsIterate;

        public ItemsIterateHandler(ItemsIterateDirective itemsIterateDirective, DirectiveHandler next) :
            base(itemsIterateDirective, next)
        {
            // Every later method reads its settings through this field, so it must be set here
            // before handle can run.
            _itemsIterate = itemsIterateDirective;
        }

        /// <summary>
        /// Handle Predirectives, Directives and Postdirectives for each item from iterated entities
        /// or entities from child relations
        /// </summary>
        /// <param name="context"></param>
        protected override void handle(IRuntimeDirectiveContext context)
        {
            // Picks the pipeline for the whole directive. The metadata path wraps each item in
            // EntityDataMetadata and builds child contexts through the metadata overload of
            // CreateContext. The plain path passes EntityData and an entity array instead.
            if (context.UseMetadata(_directive))
            {
                handleEntityDataMetadata(context);
            }
            else
            {
                handleEntityData(context);
            }
        }

        /// <summary>
        /// Grouping strategy for one run: Default iterates the resolved items in order,
        /// GroupByString groups them by a string key, and GroupByEntity groups them by a related
        /// entity.
        /// </summary>
        private enum IterateMethod
        {
            Default,
            GroupByString,
            GroupByEntity
        }

        /// <summary>
        /// Derives the mode only from the Grouping settings. A null Grouping or an empty Grouping
        /// path gives Default. A non-empty path gives GroupByString unless Variables names a
        /// grouping entity. Example: path "Customer" with GroupingEntity "c" gives GroupByEntity.
        /// With GroupingEntity empty and GroupingValue "v" it gives GroupByString. With both empty
        /// it still gives GroupByString.
        /// </summary>
        private IterateMethod getIterateMethod()
        {
            IterateMethod itemsIterateMethod = IterateMethod.Default;
            if (_itemsIterate.Grouping() != null)
            {
                // The null-conditional call is reached only after the null check above, so this
                // test reduces to whether the path is null or empty.
                if (!string.IsNullOrEmpty(_itemsIterate.Grouping()?.Path()))
                {
                    itemsIterateMethod = IterateMethod.GroupByString;
                    // Without Variables the mode stays GroupByString, because the path alone is
                    // enough to group by a string key.
                    if (_itemsIterate.Grouping().Variables() != null)
                    {
                        string groupedEntities = _itemsIterate.Grouping().Variables().GroupedEntities();
                        string groupingEntity = _itemsIterate.Grouping().Variables().GroupingEntity();
                        string groupingValue = _itemsIterate.Grouping().Variables().GroupingValue();

                        // A grouping entity name takes priority: when both a grouping entity and a
                        // grouping value are named, the mode is GroupByEntity.
                        if (!string.IsNullOrEmpty(groupingEntity))
                        {
                            itemsIterateMethod = IterateMethod.GroupByEntity;
                        }
                        else if (!string.IsNullOrEmpty(groupingValue))
                        {
                            itemsIterateMethod = IterateMethod.GroupByString;
                        }
                    }
                }
            }
            return itemsIterateMethod;
        }

        /// <summary>
        /// Plain-EntityData per-item loop. Each item gets its own disposable child context whose
        /// current entity is that item. The child context's entity list holds only that item, and
        /// its partition id is the item's own. The directive's child directives run in that context
        /// and its entries are copied up. No condition is checked here, because resolveEntities has
        /// already filtered.
        /// </summary>
        private void iterateItems(IRuntimeDirectiveContext context, IEnumerable<EntityData> entityDatas)
        {
            foreach (EntityData entityData in entityDatas)
            {
                if (string.IsNullOrEmpty(entityData.HubPath()))
                {
                    string hubPath = entityData.HubPath();
                }

                if (!string.IsNullOrEmpty(_itemsIterate.ContextPath()))
                {
                    string hubPath = entityData.Entity(_itemsIterate.ContextPath()).HubPath();
                }

                // The parent's HubPathInfo is passed on unchanged, so every child context shares
                // the parent's hub path information.
                HubPathInfo hubPathInfo = context.HubPathInfo;

                // The fourth argument is an empty string and the entity array has exactly one
                // element, so the directives inside see a one-item context rather than the full
                // iterated set.
                using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                           context.ContextProvider,
                           context.MetadataProvider,
                           hubPathInfo,
                           string.Empty,
                           entityData,
                           entityData.PartitionId(),
                           context.DataProvider,
                           new[] { entityData }))
                {
                    // The last argument is true for any VariableScope other than the exact,
                    // case-sensitive string "Inherit". A null or "inherit" scope therefore also
                    // yields true.
                    directiveContext.Handle(directiveContext, _itemsIterate.Directives(), _itemsIterate.VariableScope() != "Inherit");
                    // Entries are copied inside the using block, before the child context is
                    // disposed, so they are read while the context is still live. Each item's
                    // entries follow the previous item's.
                    context.Entries.AddRange(directiveContext.Entries);
                }
            }
        }

        /// <summary>
        /// Plain pipeline: resolve the items once, then dispatch on the mode from getIterateMethod.
        /// The grouping handlers receive the already filtered list and call back into iterateItems
        /// for each group.
        /// </summary>
        private void handleEntityData(IRuntimeDirectiveContext context)
        {
            // ItemsCondition is passed here, so in the plain pipeline items are filtered during
            // resolution, and only for items reached through a non-empty Path.
            List<EntityData> iteratedEntities = resolveEntities(context, _itemsIterate.Entities(), _itemsIterate.Path(), _itemsIterate.ItemsCondition());
            IterateMethod method = getIterateMethod();

            switch (method)
            {
                case IterateMethod.GroupByString:
                    handleEntityDataGrouping(context, iteratedEntities);
                    break;

                case IterateMethod.GroupByEntity:
                    handleEntityDataEntityGrouping(context, iteratedEntities);
                    break;

                default:
                    iterateItems(context, iteratedEntities);
                    break;
            }
        }

        /// <summary>
        /// Groups by the string form of the attribute at Grouping().Path() on each item, so every
        /// item lands in exactly one group. Groups come out in the order their keys first appear,
        /// as LINQ GroupBy guarantees. For each group it sets the group variables, runs the
        /// pre-directives, iterates the items and then runs the post-directives.
        /// </summary>
        private void handleEntityDataGrouping(IRuntimeDirectiveContext context, IEnumerable<EntityData> entityDatas)
        {
            AttributeFormatter attributeFormatter = new AttributeFormatter();
            // GroupBy is deferred. It is evaluated when SelectMany below is enumerated and again
            // when the foreach enumerates it, so AttributeToString runs once per item per
            // enumeration. Items whose formatted values are equal strings share a group. For
            // example, two orders whose attribute formats as "Open" end up together.
            IEnumerable<IGrouping<string, EntityData>> grouping = entityDatas.GroupBy(e => { return attributeFormatter.AttributeToString(e, _itemsIterate.Grouping().Path(), false); });

            // The optimizer scope is opened once over every grouped item and the grouping's
            // pre-directives, and it stays open across the whole group loop. It is disposed only
            // after the last group's post-directives.
            using (VariableDataOptimizerScope optimizerScope = new VariableDataOptimizerScope(context, grouping.SelectMany(ge => ge), _itemsIterate.Grouping().PreDirectives()))
            {
                foreach (IGrouping<string, EntityData> group in grouping)
                {
                    // The grouped-entities variable is recreated for each group under the same
                    // configured name, holding exactly that group's items.
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupedEntities()))
                    {
                        string key = group.Key;
                        List<EntityData> entityList = group.ToList();
                        ThreadContext<VariableContext>.Current.CreateEntitiesVariable(_itemsIterate.Grouping().Variables()?.GroupedEntities(), group.ToArray());
                    }
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupingValue()))
                    {
                        // The grouping-value variable receives the group key, the formatted
                        // attribute string, so directives can read the value shared by the whole
                        // group.
                        ThreadContext<VariableContext>.Current.CreateDataVariable(_itemsIterate.Grouping().Variables()?.GroupingValue(), group.Key);
                    }

                    // The pre- and post-directive contexts take the partition of the parent's
                    // first entity, or 0 when the parent context has no entities. This value is
                    // not taken from the group's items.
                    long partitionId = context.EntityDatas.FirstOrDefault() != null ? context.EntityDatas.First().PartitionId() : 0;

                    // Pre-directives run only when at least one is defined. They run after the
                    // group variables have been created and before any item of the group is
                    // processed.
                    if (_itemsIterate.Grouping().PreDirectives().Any())
                    {
                        // This context has a null current entity. Its entity array holds the
                        // parent's first entity, or a single null element when the parent has
                        // none.
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   new[] { context.EntityDatas.FirstOrDefault() }))
                        {
                            // Handle is invoked on the parent context with the new child context
                            // as its target. The flag follows the grouping's own VariableScope,
                            // not the item directive's scope.
                            context.Handle(directiveContext, _itemsIterate.Grouping().PreDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }

                    // The group's items go through the same per-item loop as the Default mode, so
                    // each item still gets its own context and its entries land between the
                    // group's pre and post entries.
                    iterateItems(context, group);

                    // Post-directives mirror the pre-directives: they get the same partition id
                    // and the same context shape, and they run only when at least one is defined.
                    if (_itemsIterate.Grouping().PostDirectives().Any())
                    {
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   new[] { context.EntityDatas.FirstOrDefault() }))
                        {
                            context.Handle(directiveContext, _itemsIterate.Grouping().PostDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups items by the related entities reached through Grouping().Path(). One item can
        /// belong to several groups, one for each related entity it resolves to. An item that
        /// resolves to none is left out and is not iterated at all. The group key EntityData is
        /// exposed through the grouping-entity variable.
        /// </summary>
        private void handleEntityDataEntityGrouping(IRuntimeDirectiveContext context, IEnumerable<EntityData> entityDatas)
        {
            AttributeFormatter attributeFormatter = new AttributeFormatter();
            MultiValueDictionary<EntityData, EntityData> multiValueDictionary = new MultiValueDictionary<EntityData, EntityData>();

            // In this mode the grouping path addresses entities rather than an attribute, and the
            // resolved entities themselves become the keys.
            string entityLocation = _itemsIterate.Grouping().Path();

            foreach (EntityData entityData in entityDatas)
            {
                IEnumerable<EntityData> resolvedEntities = entityData.ResolveEntities(entityLocation);

                // Both a null result and an empty result add nothing, which is why items without a
                // related entity drop out of every group.
                if (resolvedEntities != null)
                {
                    if (resolvedEntities.Any())
                    {
                        foreach (var groupEntity in resolvedEntities)
                        {
                            // Each related entity receives the item as a value. For example, an
                            // item linked to tags A and B is added under A and under B and is
                            // iterated twice, once per group.
                            multiValueDictionary.Add(groupEntity, entityData);
                        }
                    }
                }
            }

            // The scope receives every value list flattened, so an item filed under two keys
            // appears in it twice.
            using (VariableDataOptimizerScope optimizerScope = new VariableDataOptimizerScope(context, multiValueDictionary.GetValues().SelectMany(l => l), _itemsIterate.Grouping().PreDirectives()))
            {
                // Each pair is one group: the key is the related entity and the value holds the
                // items added under it.
                foreach (KeyValuePair<EntityData, IEnumerable<EntityData>> group in multiValueDictionary)
                {
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupedEntities()))
                    {
                        // The group's items are copied into an array for the grouped-entities
                        // variable.
                        ThreadContext<VariableContext>.Current.CreateEntitiesVariable(_itemsIterate.Grouping().Variables()?.GroupedEntities(), group.Value.ToArray());
                    }
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupingEntity()))
                    {
                        // The grouping entity variable is an entities variable holding a
                        // one-element array with the key entity.
                        ThreadContext<VariableContext>.Current.CreateEntitiesVariable(_itemsIterate.Grouping().Variables()?.GroupingEntity(), new[] { group.Key });
                    }
                    // The partition is taken from the parent's first entity, as in the string
                    // grouping, and not from the key entity.
                    long partitionId = context.EntityDatas.FirstOrDefault() != null ? context.EntityDatas.First().PartitionId() : 0;
                    if (_itemsIterate.Grouping().PreDirectives().Any())
                    {
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   new[] { context.EntityDatas.FirstOrDefault() }))
                        {
                            // The flag follows the grouping's VariableScope, the same rule as in
                            // the string-grouping handler.
                            context.Handle(directiveContext, _itemsIterate.Grouping().PreDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }

                    // The group's items are processed by the plain per-item loop, in the order
                    // they were added under this key.
                    iterateItems(context, group.Value);

                    // Post-directives run after all items of this group and before the next
                    // group's variables are set.
                    if (_itemsIterate.Grouping().PostDirectives().Any())
                    {
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   new[] { context.EntityDatas.FirstOrDefault() }))
                        {
                            context.Handle(directiveContext, _itemsIterate.Grouping().PostDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolve child entities from context entityData
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="path"></param>
        /// <returns>List<EntityData></returns>
        protected List<EntityData> resolveEntities(IRuntimeDirectiveContext context, string entities, string path, Condition condition)
        {
            // The first list collects the starting entities and the second collects the result.
            // When there is no starting entity, the empty result list is returned.
            List<EntityData> userEntities = new List<EntityData>();
            List<EntityData> userDataReturn = new List<EntityData>();

            // With no Entities expression, iteration starts from the parent's first entity only.
            // Any further entities in the parent context are ignored.
            if (string.IsNullOrEmpty(entities))
            {
                EntityData entityData = context.EntityDatas.FirstOrDefault();

                if (entityData != null)
                {
                    userEntities.Add(entityData);
                }
            }
            else
            {
                // A non-empty Entities string is parsed as an expression and evaluated with the
                // parent's first entity as its reference, which may be null. Every entity it
                // yields becomes a starting point.
                var evaluatedEntities = ExpressionParser.Parse(entities).EvaluateToEntity(context, context.EntityDatas.FirstOrDefault());
                foreach (EntityData entityData in evaluatedEntities)
                {
                    userEntities.Add(entityData);
                }
            }

            if (userEntities.Count == 0)
            {
                return userDataReturn;
            }

            foreach (EntityData entityData in userEntities)
            {
                // An empty Path makes the starting entities themselves the items. In that case the
                // condition is not evaluated, so ItemsCondition only filters entities reached
                // through Path.
                if (string.IsNullOrEmpty(path))
                {
                    userDataReturn.Add(entityData);
                }
                else
                {
                    // Children found along Path are gathered from every starting entity in turn,
                    // so results from several starting entities are concatenated in that order.
                    var foundEntities = entityData.ResolveEntities(path);

                    foreach (EntityData foundEntityData in foundEntities)
                    {
                        if (condition != null)
                        {
                            // Each candidate gets its own evaluator built on that candidate. Only
                            // candidates for which the condition evaluates to true are kept.
                            ConditionEvaluator conditionEvaluator = new ConditionEvaluator(foundEntityData);

                            if (conditionEvaluator.Evaluate(condition))
                            {
                                userDataReturn.Add(foundEntityData);
                            }
                        }
                        else
                        {
                            userDataReturn.Add(foundEntityData);
                        }
                    }
                }
            }

            return userDataReturn;
        }

        /// <summary>
        /// Metadata per-item loop. Unlike the plain loop, it checks ItemsCondition again on every
        /// item, using the item's EntityData for both evaluator arguments. An item that fails is
        /// skipped with no child context created. Each surviving item runs the child directives in
        /// its own metadata context.
        /// </summary>
        private void iterateItems(IRuntimeDirectiveContext context, IEnumerable<EntityDataMetadata> entityMetadatas)
        {
            foreach (EntityDataMetadata entityDataMetadata in entityMetadatas)
            {
                Condition itemCondition = _itemsIterate.ItemsCondition();

                // This check runs on every item, including items that came straight from the
                // starting entities without passing through Path.
                if (itemCondition != null)
                {
                    ConditionEvaluator evaluator = new ConditionEvaluator(entityDataMetadata.EntityData, entityDataMetadata.EntityData);
                    bool result = evaluator.Evaluate(itemCondition);

                    if (result == false)
                    {
                        continue;
                    }
                }

                if (string.IsNullOrEmpty(entityDataMetadata.EntityData?.HubPath()))
                {
                    string hubPath = entityDataMetadata.EntityData?.HubPath();
                }

                if (!string.IsNullOrEmpty(_itemsIterate.ContextPath()))
                {
                    string hubPath = entityDataMetadata.EntityData?.Entity(_itemsIterate.ContextPath()).HubPath();
                }

                // An item without EntityData runs with partition 0 instead of failing on the
                // partition lookup.
                long partitionId = entityDataMetadata.EntityData != null ? entityDataMetadata.EntityData.PartitionId() : 0;
                HubPathInfo hubPathInfo = context.HubPathInfo;

                // This is the metadata overload of CreateContext: the current entity is null, and
                // the item is passed after a true argument instead of in an entity array.
                using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                           context.ContextProvider,
                           context.MetadataProvider,
                           hubPathInfo,
                           string.Empty,
                           null,
                           partitionId,
                           context.DataProvider,
                           true,
                           entityDataMetadata))
                {
                    // Handle is called without a scope flag, unlike the plain loop, which passes
                    // one based on VariableScope.
                    directiveContext.Handle(directiveContext, _itemsIterate.Directives());
                    context.Entries.AddRange(directiveContext.Entries);
                }
            }
        }

        /// <summary>
        /// Metadata counterpart of handleEntityData. It uses the same mode selection and dispatch,
        /// but the items are EntityDataMetadata resolved by resolveEntityDataMetadata.
        /// </summary>
        private void handleEntityDataMetadata(IRuntimeDirectiveContext context)
        {
            List<EntityDataMetadata> iteratedEntities = resolveEntityDataMetadata(context, _itemsIterate.Entities(), _itemsIterate.Path(), _itemsIterate.ItemsCondition());
            IterateMethod method = getIterateMethod();

            switch (method)
            {
                case IterateMethod.GroupByString:
                    handleEntityDataMetadataGrouping(context, iteratedEntities);
                    break;

                case IterateMethod.GroupByEntity:
                    handleEntityDataMetadataEntityGrouping(context, iteratedEntities);
                    break;

                default:
                    iterateItems(context, iteratedEntities);
                    break;
            }
        }

        /// <summary>
        /// Builds string-keyed groups for metadata items. Grouping().Path() is split into an entity
        /// path and an attribute name, each item is resolved to entities along the entity path, and
        /// the chosen attribute of each resolved entity is formatted into a key. Items that resolve
        /// to nothing are left out. An item with several resolved entities is filed once per key
        /// produced.
        /// </summary>
        private void handleEntityDataMetadataGrouping(IRuntimeDirectiveContext context, IEnumerable<EntityDataMetadata> metadatas)
        {
            MetadataAttributeFormatter attributeFormatter = new MetadataAttributeFormatter();

            MultiValueDictionary<string, EntityDataMetadata> groupingDictionary = new MultiValueDictionary<string, EntityDataMetadata>();

            string entityLocation = _itemsIterate.Grouping().Path();
            // attributeLocation is only used in the dotted branch, where it is set before the loop
            // reads it.
            string attributeLocation = null;

            // The split happens at the last dot. For example, "Order.Customer.Name" gives entity
            // path "Order.Customer" and attribute "Name", and "Order." gives entity path "Order"
            // and an empty attribute.
            if (entityLocation.Contains("."))
            {
                attributeLocation = string.Empty;
                string[] parts = entityLocation.Split('.');
                // Splitting a string that contains '.' always yields at least two parts, so this
                // block runs whenever the dotted branch does.
                if (parts.Length >= 2)
                {
                    int location = entityLocation.LastIndexOf('.');
                    entityLocation = entityLocation.Substring(0, location);
                    attributeLocation = parts[parts.Length - 1];
                }

                foreach (EntityDataMetadata entityData in metadatas)
                {
                    IEnumerable<EntityDataMetadata> resolvedEntities = entityData.ResolveEntities(entityLocation);

                    if (resolvedEntities != null)
                    {
                        if (resolvedEntities.Any())
                        {
                            foreach (var groupEntity in resolvedEntities)
                            {
                                // The key comes from the resolved entity's attribute, while the
                                // value stored is the original item. Items whose related entities
                                // format to the same string therefore share a group.
                                string key = attributeFormatter.AttributeToString(groupEntity, attributeLocation);
                                groupingDictionary.Add(key, entityData);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a dot, the whole path is used both to resolve entities and as the
                // attribute location passed to the formatter.
                foreach (EntityDataMetadata entityData in metadatas)
                {
                    IEnumerable<EntityDataMetadata> resolvedEntities = entityData.ResolveEntities(entityLocation);

                    if (resolvedEntities != null)
                    {
                        if (resolvedEntities.Any())
                        {
                            foreach (var groupEntity in resolvedEntities)
                            {
                                string key = attributeFormatter.AttributeToString(groupEntity, entityLocation);
                                groupingDictionary.Add(key, entityData);
                            }
                        }
                    }
                }
            }

            // This mirrors the plain grouping: one optimizer scope over every filed item and the
            // pre-directives, kept open for the whole group loop.
            using (VariableDataOptimizerScope optimizerScope = new VariableDataOptimizerScope(context, groupingDictionary.GetValues().SelectMany(l => l), _itemsIterate.Grouping().PreDirectives()))
            {
                foreach (KeyValuePair<string, IEnumerable<EntityDataMetadata>> group in groupingDictionary)
                {
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupedEntities()))
                    {
                        // The grouped items are stored as a metadata variable, so directives keep
                        // the metadata wrappers rather than bare EntityData.
                        ThreadContext<VariableContext>.Current.CreateEntityDataMetadataVariable(_itemsIterate.Grouping().Variables()?.GroupedEntities(), group.Value.ToArray());
                    }
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupingValue()))
                    {
                        ThreadContext<VariableContext>.Current.CreateDataVariable(_itemsIterate.Grouping().Variables()?.GroupingValue(), group.Key);
                    }

                    // The partition comes from the parent's first metadata entry's EntityData, and
                    // it falls back to 0 when there is no entry or that entry has no EntityData.
                    long partitionId = context.EntityDataMetadatas.FirstOrDefault() != null && context.EntityDataMetadatas.First().EntityData != null ? context.EntityDataMetadatas.First().EntityData.PartitionId() : 0;

                    if (_itemsIterate.Grouping().PreDirectives().Any())
                    {
                        // Pre- and post-directive contexts receive the parent's full
                        // EntityDataMetadatas, not only the first entry, which differs from the
                        // plain pipeline.
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   true,
                                   context.EntityDataMetadatas))
                        {
                            context.Handle(directiveContext, _itemsIterate.Grouping().PreDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }

                    // Each group's items still pass through the metadata per-item loop, so
                    // ItemsCondition is checked once more per item within every group.
                    iterateItems(context, group.Value);

                    if (_itemsIterate.Grouping().PostDirectives().Any())
                    {
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   true,
                                   context.EntityDataMetadatas))
                        {
                            context.Handle(directiveContext, _itemsIterate.Grouping().PostDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups metadata items by the EntityData of the related entities reached through
        /// Grouping().Path(). This mirrors the plain entity grouping: an item can fall into several
        /// groups, and items that resolve to nothing are dropped.
        /// </summary>
        private void handleEntityDataMetadataEntityGrouping(IRuntimeDirectiveContext context, IEnumerable<EntityDataMetadata> metadatas)
        {
            MetadataAttributeFormatter attributeFormatter = new MetadataAttributeFormatter();
            MultiValueDictionary<EntityData, EntityDataMetadata> multiValueDictionary = new MultiValueDictionary<EntityData, EntityDataMetadata>();

            string entityLocation = _itemsIterate.Grouping().Path();

            foreach (EntityDataMetadata entityData in metadatas)
            {
                IEnumerable<EntityDataMetadata> resolvedEntities = entityData.ResolveEntities(entityLocation);

                if (resolvedEntities != null)
                {
                    if (resolvedEntities.Any())
                    {
                        foreach (var groupEntity in resolvedEntities)
                        {
                            // The key is the resolved entry's EntityData rather than the metadata
                            // wrapper, so the dictionary is keyed the same way as in the plain
                            // pipeline.
                            multiValueDictionary.Add(groupEntity.EntityData, entityData);
                        }
                    }
                }
            }

            using (VariableDataOptimizerScope optimizerScope = new VariableDataOptimizerScope(context, multiValueDictionary.GetValues().SelectMany(l => l), _itemsIterate.Grouping().PreDirectives()))
            {
                foreach (KeyValuePair<EntityData, IEnumerable<EntityDataMetadata>> group in multiValueDictionary)
                {
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupedEntities()))
                    {
                        // The grouped-entities variable is built from the items' EntityData, so
                        // here, unlike in the string-keyed metadata grouping, directives receive
                        // bare entities. Items with null EntityData contribute null elements.
                        IEnumerable<EntityData> values = group.Value.Select(m => m.EntityData);
                        ThreadContext<VariableContext>.Current.CreateEntitiesVariable(_itemsIterate.Grouping().Variables()?.GroupedEntities(), values.ToArray());
                    }
                    if (!string.IsNullOrEmpty(_itemsIterate.Grouping().Variables()?.GroupingEntity()))
                    {
                        // The key entity is exposed as a one-element entities variable, exactly as
                        // in the plain entity grouping.
                        ThreadContext<VariableContext>.Current.CreateEntitiesVariable(_itemsIterate.Grouping().Variables()?.GroupingEntity(), new[] { group.Key });
                    }

                    // This uses the same partition fallback as the metadata string grouping: the
                    // first entry's EntityData partition, otherwise 0.
                    long partitionId = context.EntityDataMetadatas.FirstOrDefault() != null && context.EntityDataMetadatas.First().EntityData != null ? context.EntityDataMetadatas.First().EntityData.PartitionId() : 0;

                    if (_itemsIterate.Grouping().PreDirectives().Any())
                    {
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   true,
                                   context.EntityDataMetadatas))
                        {
                            context.Handle(directiveContext, _itemsIterate.Grouping().PreDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }

                    // Items are handed to the metadata per-item loop, in the order they were added
                    // under this key.
                    iterateItems(context, group.Value);

                    if (_itemsIterate.Grouping().PostDirectives().Any())
                    {
                        using (IRuntimeDirectiveContext directiveContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(
                                   context.ContextProvider,
                                   context.MetadataProvider,
                                   context.HubPathInfo,
                                   string.Empty,
                                   null,
                                   partitionId,
                                   context.DataProvider,
                                   true,
                                   context.EntityDataMetadatas))
                        {
                            context.Handle(directiveContext, _itemsIterate.Grouping().PostDirectives(), _itemsIterate.Grouping().VariableScope() != "Inherit");
                            context.Entries.AddRange(directiveContext.Entries);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolve child entities from context entityData
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="path"></param>
        /// <returns>List<EntityDataMetadata></returns>
        protected List<EntityDataMetadata> resolveEntityDataMetadata(IRuntimeDirectiveContext context, string entities, string path, Condition condition)
        {
            // Metadata counterpart of resolveEntities, following the same steps: choose starting
            // entries, return an empty list if there are none, then either keep them as they are
            // or collect their children along Path, filtered by the condition.
            List<EntityDataMetadata> userEntities = new List<EntityDataMetadata>();
            List<EntityDataMetadata> userDataReturn = new List<EntityDataMetadata>();

            if (string.IsNullOrEmpty(entities))
            {
                EntityDataMetadata entityDataMetadata = context.EntityDataMetadatas.FirstOrDefault();

                if (entityDataMetadata != null)
                {
                    userEntities.Add(entityDataMetadata);
                }
            }
            else
            {
                // The Entities expression is evaluated to metadata entries, with the parent's
                // first metadata entry, possibly null, as its reference.
                var evaluatedEntities = ExpressionParser.Parse(entities).EvaluateToEntityDataModificationMetadata(context, context.EntityDataMetadatas.FirstOrDefault());
                foreach (EntityDataMetadata entityData in evaluatedEntities)
                {
                    userEntities.Add(entityData);
                }
            }

            if (userEntities.Count == 0)
            {
                return userDataReturn;
            }

            foreach (EntityDataMetadata entityDataMetadata in userEntities)
            {
                // An empty Path keeps the starting entries without evaluating the condition. The
                // metadata per-item loop still checks ItemsCondition on them later.
                if (string.IsNullOrEmpty(path))
                {
                    userDataReturn.Add(entityDataMetadata);
                }
                else
                {
                    var foundEntities = entityDataMetadata.ResolveEntities(path);

                    foreach (EntityDataMetadata foundEntityData in foundEntities)
                    {
                        if (condition != null)
                        {
                            // The condition is evaluated against the candidate's EntityData, while
                            // the kept item remains the metadata wrapper.
                            ConditionEvaluator conditionEvaluator = new ConditionEvaluator(foundEntityData.EntityData);

                            if (conditionEvaluator.Evaluate(condition))
                            {
                                userDataReturn.Add(foundEntityData);
                            }
                        }
                        else
                        {
                            userDataReturn.Add(foundEntityData);
                        }
                    }
                }
            }

            return userDataReturn;
        }
    }
}
