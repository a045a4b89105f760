/*
 * Decides whether a tree of condition objects holds for a piece of entity data. Public entry
 * points wrap their arguments in a ConditionEvaluatorContext, and conditionIsTrue dispatches on
 * the runtime condition type; composite conditions (items, any/all/none, where-all/where-any) call
 * back into it with the same context or a per-item one. Leaf conditions build a left-side string
 * from entity attributes, flags, variables, settings or the hub, and a right-side string from
 * getTypeConditionValue plus [Attribute(...)] token replacement. Both strings then go to
 * typeConditionIsTrue, which compares them as text, number, date, time, boolean or list. Many
 * conditions read per-thread services from ThreadContext (HubInstance, VariableContext, setting
 * and currency resolvers) and throw PlatformException when a required one is absent, and
 * getTypeConditionValue writes the context's ResolvedDataType, which variableConditionIsTrue reads
 * right after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.utility;
using alnevan.galnelio.threading;
using alnevan.galnelio.hub.service;
using alnevan.galnelio.cost;
using alnevan.galnelio.cost.workbreakdown;
using alnevan.galnelio.hub.expression;

namespace alnevan.galnelio.hub.condition
{
    public class ConditionEvaluator
    {
        /// <summary>
        /// Separator that turns the evaluated Values of an In or NotIn condition into a list; a
        /// value with no comma is compared whole.
        /// </summary>
        protected const string _comma = ",";
        /// <summary>
        /// Decimal places used by decimalConditionIsTrue when a condition gives no Precision and
        /// the data type is not Currency.
        /// </summary>
        protected const int _defaultDecimalPrecision = 8;
        /// <summary>
        /// Decimal places for Currency comparisons without an explicit Precision;
        /// resolveVariableToString also rounds currency variables to this many places.
        /// </summary>
        protected const int _defaultCurrencyPrecision = 5;

        /// <summary>
        /// Left-side data handed to every Evaluate call made through this instance.
        /// </summary>
        readonly EntityData _entityData;
        /// <summary>
        /// Right-side data for instance evaluation; it stays null unless the two-argument
        /// constructor is used, so [Attribute(...)] tokens on the right side are then returned
        /// unreplaced and ValuePath values are read from the left entity.
        /// </summary>
        readonly EntityData _rightSideEntityData;
        /// <summary>
        /// One formatter is created per instance and reused by every Evaluate call on it, while the
        /// static entry points create a new one on each call.
        /// </summary>
        readonly AttributeFormatter _attributeFormatter;

        public ConditionEvaluator(EntityData entityData)
        {
            _entityData = entityData;
            _attributeFormatter = new AttributeFormatter();
        }

        /// <summary>
        /// Chains to the one-argument constructor so the left-side data and formatter are set
        /// before the right side is stored.
        /// </summary>
        public ConditionEvaluator(EntityData entityData, EntityData rightSideEntityData)
            : this(entityData)
        {
            _rightSideEntityData = rightSideEntityData;
        }

        /// <summary>
        /// Runs the condition against the instance's stored data with no flags, new-entity ids,
        /// ancestor resolver or visual resolver, so a VisualCondition reached this way throws.
        /// Passing parsedExpressionContextResolver lets In lists, value expressions and
        /// ExpressionConditions use a caller-supplied expression context instead of the default
        /// adapter.
        /// </summary>
        public bool Evaluate(Condition condition, Func<IParsedExpressionContextAdapter> parsedExpressionContextResolver = null)
        {
            return evaluate(
                condition: condition,
                entityData: _entityData,
                rightSideEntityData: _rightSideEntityData,
                flags: null,
                attributeFormatter: _attributeFormatter,
                parsedExpressionContextResolver: parsedExpressionContextResolver);
        }

        /// <summary>
        /// Returns the constant only when the condition itself is a ConstantCondition; a composite
        /// holding only constants still yields null, so callers must fall back to full evaluation.
        /// </summary>
        public static bool? EvaluateConstant(Condition condition)
        {
            if (condition is ConstantCondition)
                return ((ConstantCondition)condition).Value();

            return null;
        }

        /// <summary>
        /// Static entry for callers that supply their own data and optional collaborators; it
        /// forwards everything to evaluate, which creates a fresh AttributeFormatter. Leaving out
        /// ancestorResolver makes ancestor selectors in [Attribute(...)] tokens be ignored, and
        /// leaving out newEntities makes ExistingEntity conditions false.
        /// </summary>
        public static bool Evaluate(Condition condition, EntityData entityData, 
            EntityData rightSideEntityData = null, Dictionary<string, Flag> flags = null, IEnumerable<long> newEntities = null, Func<AncestorInfo, EntityData, EntityData> ancestorResolver = null, Func<VisualCondition, string> resolveVisualValue = null, Func<IParsedExpressionContextAdapter> parsedExpressionContextResolver = null)
        {
            return evaluate(
                condition: condition,
                entityData: entityData,
                rightSideEntityData: rightSideEntityData,
                flags: flags,
                newEntities: newEntities,
                ancestorResolver: ancestorResolver,
                resolveVisualValue: resolveVisualValue,
                parsedExpressionContextResolver: parsedExpressionContextResolver
                );
        }

        /// <summary>
        /// Reports whether the values at evaluationPath are pairwise different across the given
        /// entities. It stores them under a scratch "DistinctPath" list on a new EntityData and
        /// runs an IsDistinct DataCondition over it, so the work is done by
        /// distinctDataConditionIsTrue. For three entities whose evaluationPath values are "A",
        /// "B", "A" the result is false at the third one; an empty sequence gives true.
        /// </summary>
        public static bool Distinct(IEnumerable<EntityData> entities, string evaluationPath)
        {
            EntityData testEntityData = new EntityData();
            // ToArray enumerates the incoming sequence once and stores a fixed array, so a lazily
            // built enumerable is not re-run during the check.
            testEntityData.Add("DistinctPath", entities.ToArray());

            DataCondition distinctPathCondition = new DataCondition().ConditionType(DataConditionType.IsDistinct)
                .Path("DistinctPath")
                .ValuePath(evaluationPath);

            ConditionEvaluatorContext context = new ConditionEvaluatorContext()
            {
                EntityData = testEntityData,
                AttributeFormatter = new AttributeFormatter()
            };

            return conditionIsTrue(condition: distinctPathCondition, context: context);
        }

        /// <summary>
        /// Variant that lets rightSideProvider supply the compared value for any condition that has
        /// no Current date, ValueVariable, ValueExpresion, resolvable ValueSetting or ValuePath,
        /// and that can force case-insensitive comparison. It sets neither ResolveVisualValue nor
        /// ParsedExpressionContextResolver, so visual conditions throw and expressions use the
        /// default adapter.
        /// </summary>
        public static bool Evaluate(Condition condition, EntityData entityData, Func<TypeCondition, string> rightSideProvider,
            bool ignoreCasing = false, EntityData rightSideEntityData = null, Dictionary<string, Flag> flags = null, IEnumerable<long> newEntities = null, Func<AncestorInfo, EntityData, EntityData> ancestorResolver = null)
        {
            ConditionEvaluatorContext context = new ConditionEvaluatorContext()
            {
                EntityData = entityData,
                Flags = flags,
                RightSideEntityData = rightSideEntityData,
                RightSideProvider = rightSideProvider,
                AttributeFormatter = new AttributeFormatter(),
                IgnoreCasing = ignoreCasing,
                AncestorResolver = ancestorResolver,
                NewEntities = newEntities
            };

            return conditionIsTrue(condition, context);
        }

        /// <summary>
        /// Shared builder for the first two entry points and for the WhereAll and WhereAny
        /// recursion; a null formatter is replaced with a new one so later attribute reads always
        /// have a formatter.
        /// </summary>
        protected static bool evaluate(Condition condition, EntityData entityData, EntityData rightSideEntityData = null, Dictionary<string, Flag> flags = null, AttributeFormatter attributeFormatter = null, IEnumerable<long> newEntities = null, Func<AncestorInfo, EntityData, EntityData> ancestorResolver = null, Func<VisualCondition, string> resolveVisualValue = null, Func<IParsedExpressionContextAdapter> parsedExpressionContextResolver = null)
        {
            ConditionEvaluatorContext context = new ConditionEvaluatorContext()
            {
                EntityData = entityData,
                Flags = flags,
                RightSideEntityData = rightSideEntityData,
                AttributeFormatter = attributeFormatter ?? new AttributeFormatter(),
                AncestorResolver = ancestorResolver,
                NewEntities = newEntities,
                ResolveVisualValue = resolveVisualValue,
                ParsedExpressionContextResolver = parsedExpressionContextResolver,
            };

            return conditionIsTrue(condition, context);
        }

        /// <summary>
        /// Central dispatcher that every composite evaluator calls back into for its children.
        /// Cases are tested top to bottom, so if one condition class derives from another listed
        /// later the earlier case wins, and a type not listed throws NotImplementedException.
        /// </summary>
        protected static bool conditionIsTrue(Condition condition, ConditionEvaluatorContext context)
        {
            switch (condition)
            {
                case ItemsCondition _:
                    return itemsConditionIsTrue(
                        itemsCondition: condition as ItemsCondition,
                        context: context);

                case CountCondition _:
                    return countConditionIsTrue(
                        countCondition: condition as CountCondition,
                        context: context);

                case DataCondition _:
                    return dataConditionIsTrue(
                        dataCondition: condition as DataCondition,
                        context: context);

                case AnyOfCondition _:
                    return anyOfConditionIsTrue(
                        anyOfCondition: condition as AnyOfCondition,
                        context: context);

                case AllOfCondition _:
                    return allOfConditionIsTrue(
                        allOfCondition: condition as AllOfCondition,
                        context: context);

                case NoneOfCondition _:
                    return noneOfConditionIsTrue(
                        noneOfCondition: condition as NoneOfCondition,
                        context: context);

                case TaskStatusCondition _:
                    return taskStatusConditionIsTrue(
                        taskStatusCondition: condition as TaskStatusCondition,
                        context: context);

                case MatchCondition _:
                    return matchConditionIsTrue(
                        matchCondition: condition as MatchCondition,
                        context: context);
                
                // Constants ignore the context entirely and need no thread services.
                case ConstantCondition _:
                    return ((ConstantCondition)condition).Value();

                case FlagCondition _:
                    return flagConditionIsTrue(
                        flagCondition: condition as FlagCondition,
                        context: context);

                case VariableCondition _:
                    return variableConditionIsTrue(
                        variableCondition: condition as VariableCondition,
                        context: context);

                case WorkBreakdownCondition _:
                    return workBreakdownConditionIsTrue(
                        workBreakdownCondition: condition as WorkBreakdownCondition,
                        context: context);

                case WorkBreakdownSegmentValueCondition _:
                    return workBreakdownSegmentValueConditionIsTrue(
                        workBreakdownSegmentValueCondition: condition as WorkBreakdownSegmentValueCondition,
                        context: context);

                case HubPathCondition _:
                    return hubPathConditionIsTrue(
                        hubPathCondition: condition as HubPathCondition,
                        context: context);

                case AccessLevelCondition _:
                    return accessLevelConditionIsTrue(
                        accessLevelCondition: condition as AccessLevelCondition,
                        context: context);

                case EntityCondition _:
                    return entityConditionIsTrue(
                        entityCondition: condition as EntityCondition,
                        context: context);

                case PermissionCondition _:
                    return permissionConditionIsTrue(
                        permissionCondition: condition as PermissionCondition,
                        context: context);

                // TransportCondition has no local logic and is decided wholly by the current
                // HubInstance.
                case TransportCondition _:
                    return platformConditionIsTrue(
                        condition: condition,
                        context: context);

                // Configuration data conditions also go to the hub rather than to
                // distinctConfigurationDataConditionIsTrue.
                case ConfigurationDataCondition _:
                    return configurationDataConditionIsTrue(
                        condition: condition,
                        context: context);

                case SettingCondition _:
                    return settingConditionIsTrue(
                        settingCondition: condition as SettingCondition,
                        context: context);

                case CostSettingCondition _:
                    return costSettingConditionIsTrue(
                        costSettingCondition: condition as CostSettingCondition,
                        context: context);

                case ContactCondition _:
                    return contactConditionIsTrue(
                        contactCondition: condition as ContactCondition,
                        context: context);

                case CompanyCondition _:
                    return companyConditionIsTrue(
                        companyCondition: condition as CompanyCondition,
                        context: context);

                case AttributeStateCondition _:
                    return attributeStateConditionIsTrue(
                        attributeState: condition as AttributeStateCondition,
                        context: context);

                case VisualCondition _:
                    return visualConditionIsTrue(
                        visualCondition: (VisualCondition)condition,
                        context: context);

                // Link conditions are evaluated by a separate class that receives the same
                // context, including its resolvers.
                case LinkCondition _:
                    LinkCondition linkCondition = condition as LinkCondition;
                    return LinkConditionEvaluator.Evaluate(linkCondition, context);

                case CurrencySettingCondition _:
                    return currencySettingConditionIsTrue(
                        currencySettingCondition: condition as CurrencySettingCondition,
                        context: context);

                case EnvironmentSettingCondition _:
                    EnvironmentSettingCondition evrSetCond = condition as EnvironmentSettingCondition;
                    return environmentSettingConditionIsTrue(evrSetCond, context);
                // Account data conditions are decided by the hub; see accountDataConditionIsTrue.
                case AccountDataCondition _:
                    return accountDataConditionIsTrue(condition, context);

                case DataTagCondition _:
                    DataTagCondition dataTagCondition = condition as DataTagCondition;
                    return dataTagConditionIsTrue(dataTagCondition, context);

                case ShareCondition _:
                    return shareConditionIsTrue(
                        condition: condition,
                        context: context);

                case ReferenceEvaluationCondition _:
                    ReferenceEvaluationCondition referenceCondition = condition as ReferenceEvaluationCondition;
                    return referenceEvaluationConditionIsTrue(referenceCondition, context);

                case DomainSettingCondition _:
                    DomainSettingCondition domainSettingCondition = condition as DomainSettingCondition;
                    return domainSettingConditionIsTrue(domainSettingCondition, context);

                case DefaultDataCondition _:
                    return defaultDataConditionIsTrue(
                        condition: condition,
                        context: context);

                case EntityFlowCondition _:
                    return entityFlowConditionIsTrue(
                        condition: condition,
                        context: context);
                case ExpressionCondition _:
                    ExpressionCondition expressionCondition = condition as ExpressionCondition;
                    return expressionConditionIsTrue(expressionCondition, context);

                // A Condition subclass without a case here fails loudly instead of returning a
                // default result.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Applies a single child condition, the first one held by the ItemsCondition, to each
        /// entity at Path; any further children are not evaluated. AllOf starts at true and ANDs,
        /// stopping at the first false; any other mode starts at false and ORs, and AnyOf stops at
        /// the first true. An empty collection returns true whatever the mode, so AnyOf over zero
        /// items passes.
        /// </summary>
        protected static bool itemsConditionIsTrue(ItemsCondition itemsCondition, ConditionEvaluatorContext context)
        {
            IEnumerable<EntityData> enumerable = context.EntityData.Entities(itemsCondition.Path());

            if (enumerable.Any())
            {
                PathMode pathMode = itemsCondition.PathMode();
                Condition childCondition = itemsCondition.FirstOrDefault();

                // The starting value is the identity of the operator used below: true for AND and
                // false for OR. Starting the other way would make AllOf never succeed or the OR
                // modes never fail.
                bool containerConditionIsTrue = pathMode == PathMode.AllOf;

                foreach (EntityData enumerableItem in enumerable)
                {
                    EntityData rightSideEntityData = context.RightSideEntityData;

                    // When the caller compared an entity against itself, each item likewise
                    // becomes its own right side, so [Attribute(...)] tokens and ValuePath values
                    // read from the item; otherwise the outer right side is kept.
                    if (context.EntityData == rightSideEntityData)
                        rightSideEntityData = enumerableItem;

                    // The child context carries ResolveVisualValue and
                    // ParsedExpressionContextResolver, so nested visual conditions and
                    // expressions use the caller's resolvers.
                    ConditionEvaluatorContext childContext = new ConditionEvaluatorContext()
                    {
                        EntityData = enumerableItem,
                        Flags = context.Flags,
                        RightSideEntityData = rightSideEntityData,
                        RightSideProvider = context.RightSideProvider,
                        AttributeFormatter = context.AttributeFormatter,
                        IgnoreCasing = context.IgnoreCasing,
                        AncestorResolver = context.AncestorResolver,
                        NewEntities = context.NewEntities,
                        ResolveVisualValue = context.ResolveVisualValue,
                        ParsedExpressionContextResolver = context.ParsedExpressionContextResolver
                    };

                    switch (pathMode)
                    {
                        case PathMode.AllOf:
                            containerConditionIsTrue = containerConditionIsTrue &&
                                conditionIsTrue(childCondition, childContext);
                            break;
                        default:
                            // The || short-circuits, so once an OR mode is true the child is no
                            // longer evaluated for the remaining items even in modes that do not
                            // break below.
                            containerConditionIsTrue = containerConditionIsTrue ||
                                conditionIsTrue(childCondition, childContext);
                            break;
                    }

                    // These exits only save work: in that mode the accumulated value can no longer
                    // change.
                    if (pathMode == PathMode.AnyOf & containerConditionIsTrue == true)
                        break;

                    if (pathMode == PathMode.AllOf && containerConditionIsTrue == false)
                        break;
                }

                return containerConditionIsTrue;
            }

            return true;
        }

        /// <summary>
        /// Token replacement against the context's right-side data, the side that holds comparison
        /// values.
        /// </summary>
        protected static string replaceAttributeTokens(string value, ConditionEvaluatorContext context, out EntityAttributeDataType dataType)
        {
            return replaceAttributeTokens(value, context.RightSideEntityData, context.AttributeFormatter, context, out dataType);
        }

        /// <summary>
        /// Same replacement against an explicit entity, which the distinctness checks use for each
        /// item.
        /// </summary>
        protected static string replaceAttributeTokens(string value, EntityData entityData, ConditionEvaluatorContext context, out EntityAttributeDataType dataType) 
        {
            return replaceAttributeTokens(value, entityData, context.AttributeFormatter, context, out dataType);
        }

        /// <summary>
        /// Matches tokens such as [Attribute(Owner.Name)] or [Attribute(Code, AncestorLevel=2)].
        /// Group 1 is the dotted attribute path and group 2 the optional comma plus key=value
        /// ancestor selector; whitespace is allowed only after the comma.
        /// </summary>
        protected static Regex _attributeMatch = new Regex("\\[Attribute\\(([\\w\\.]+)(,\\s*[\\w\\=]+)?\\)\\]", RegexOptions.Compiled);

        /// <summary>
        /// Replaces every [Attribute(...)] token in value with the formatted attribute it names and
        /// reports the data type of the last token read. Text without tokens, a null or empty
        /// value, or null entityData is returned unchanged with type Default. For example
        /// "ID-[Attribute(Code)]" with Code formatted as "X7" becomes "ID-X7".
        /// </summary>
        protected static string replaceAttributeTokens(string value, EntityData entityData, AttributeFormatter attributeFormatter, ConditionEvaluatorContext context, out EntityAttributeDataType dataType)
        {
            dataType = EntityAttributeDataType.Default;

            if (entityData != null && !string.IsNullOrEmpty(value) && _attributeMatch.IsMatch(value))
            {
                for (Match match = _attributeMatch.Match(value); match.Success; match = match.NextMatch())
                {
                    string attributePath = match.Groups[1].Value;
                    string attributeValue;
                    // Ancestor selectors are honoured only when an AncestorResolver was supplied;
                    // without one the token is read from the current entity.
                    if (context.AncestorResolver != null && match.Groups[2].Success)
                    {
                        string ancestorInfo = match.Groups[2].Value.Replace(",", string.Empty);

                        // entityData is reassigned, so later tokens in the same string, including
                        // ones without a selector, are also read from this ancestor.
                        entityData = findAncestorData(entityData, context, ancestorInfo);
                    }

                    attributeValue = attributeToString(attributeFormatter, entityData, attributePath, out dataType);

                    // String.Replace swaps every copy of this token text at once, so later matches
                    // of the identical text find nothing left to replace.
                    value = value.Replace(match.ToString(), attributeValue);
                }
            }

            return value;
        }

        /// <summary>
        /// Turns a selector such as "AncestorLevel=2" or "AncestorType=Project" into a call to the
        /// context's AncestorResolver. Text that is not exactly two parts around '=', an unknown
        /// key, a non-integer level or an empty type returns the input entity unchanged. The
        /// resolver is called without a null check, so callers must have set it.
        /// </summary>
        protected static EntityData findAncestorData(EntityData entityData, ConditionEvaluatorContext context, string expression)
        {
            string[] tokens = expression?.Split('=');

            if(tokens != null && tokens.Length == 2)
            {
                // Trimming removes the space that can follow the comma in a token, so "
                // AncestorLevel=2" left over after the comma is stripped still yields key
                // "AncestorLevel".
                string key = tokens[0].Trim();
                string value = tokens[1].Trim();

                switch(key)
                {

                    case "AncestorLevel":
                        int level = 0;
                        if (int.TryParse(value, out level))
                        {
                            entityData = context.AncestorResolver(arg1: new AncestorInfo(level), arg2: entityData);
                        }
                        break;
                    case "AncestorType":
                        if (!string.IsNullOrEmpty(value))
                        {
                            entityData = context.AncestorResolver(new AncestorInfo(value), entityData);
                        }
                        break;
                    default:
                        break;
                }
            }

            return entityData;
        }

        /// <summary>
        /// Compares a currency fact about the project with the condition's value. The provider
        /// comes from the thread first, then from the entity, and a missing one throws. Only
        /// "ProjectAvailableCurrenciesCount" and "HasMultipleCurrencies" produce a value; any other
        /// name leaves an empty left side, so HasNoValue passes and IsTrue fails.
        /// </summary>
        protected static bool currencySettingConditionIsTrue(CurrencySettingCondition currencySettingCondition, ConditionEvaluatorContext context)
        {
            CurrencyProviderContext currencyProviderContext = ThreadContext<CurrencyProviderContext>.Current ??
                CurrencyProviderContext.GetContext(context.EntityData);

            if (currencyProviderContext == null)
                throw new PlatformException(message: "CurrencyProviderContext is not defined");

            // Boolean type is passed for both names; for the count name, ordering types still
            // reach the decimal comparison because Boolean is neither Date, DateTime nor Time.
            EntityAttributeDataType dataType = EntityAttributeDataType.Boolean;

            var name = currencySettingCondition.Name();
            string outputValue = string.Empty;

            switch (name)
            {
                case "ProjectAvailableCurrenciesCount":
                    outputValue = currencyProviderContext.ProjectAvailableCurrenciesCount().ToString();
                    break;
                case "HasMultipleCurrencies":
                    outputValue = currencyProviderContext.HasMultipleCurrencies().ToString();
                    break;
            }

            DataConditionType conditionType = currencySettingCondition.ConditionType();
            return typeConditionIsTrue(currencySettingCondition, context, dataType, conditionType, null, outputValue);
        }

        /// <summary>
        /// Looks up an app setting and compares it with the condition's value. The resolver is
        /// taken from the thread, then from the entity, then from the current HubInstance, and it
        /// throws only when all three give nothing.
        /// </summary>
        protected static bool settingConditionIsTrue(SettingCondition settingCondition, ConditionEvaluatorContext context)
        {
            ResolveAppSettingValueContext resolveAppSettingValueContext = ThreadContext<ResolveAppSettingValueContext>.Current;
            if (resolveAppSettingValueContext == null)
            {
                resolveAppSettingValueContext = ResolveAppSettingValueContext.GetContext(context.EntityData);

                if (resolveAppSettingValueContext == null)
                {
                    resolveAppSettingValueContext = ThreadContext<HubInstance>.Current?.GetResolveAppSettingValueContext(context.EntityData);
                }

                if (resolveAppSettingValueContext == null)
                    throw new PlatformException(message: "ResolveAppSettingValueContext not in context");

            }
            EntityAttributeDataType dataType = EntityAttributeDataType.Default;
            string value = "";

            // A setting that cannot be resolved fails the condition outright, whatever its type,
            // so HasNoValue on an unknown setting is false.
            if (!(resolveAppSettingValueContext.ResolveAppSettingValue(settingCondition.AppName(), settingCondition.Name(), out value, out dataType, settingCondition.PartitionScope())) == true) 
            {
                return false;
            }

            // Unlike data and flag conditions, the right side here is not passed through
            // [Attribute(...)] replacement; the setting's own data type and the condition's
            // Precision drive the comparison.
            string typeConditionValue = getTypeConditionValue(settingCondition, context);

            return typeConditionIsTrue(
                leftSide: value,
                rightSide: typeConditionValue,
                conditionType: settingCondition.ConditionType(),
                dataType: dataType,
                precision: settingCondition.Precision());
        }

        /// <summary>
        /// The hub computes the left side from the condition and the full context, and the right
        /// side comes from getTypeConditionValue without token replacement; the comparison uses
        /// Default type and the condition's Precision.
        /// </summary>
        protected static bool dataTagConditionIsTrue(DataTagCondition dataTagCondition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "DataTagConfiguration Requires a HubInstance Context");

            EntityAttributeDataType dataType = EntityAttributeDataType.Default;

            string value = ThreadContext<HubInstance>.Current.EvaluateDataTagConditionValue(dataTagCondition, context);

            string typeConditionValue = getTypeConditionValue(dataTagCondition, context);

            return typeConditionIsTrue(
                leftSide: value,
                rightSide: typeConditionValue,
                conditionType: dataTagCondition.ConditionType(),
                dataType: dataType,
                precision: dataTagCondition.Precision());
        }

        /// <summary>
        /// Same shape as settingConditionIsTrue but for cost project settings: the resolver comes
        /// only from the thread or the entity, with no HubInstance fallback, and an unresolved
        /// setting returns false.
        /// </summary>
        protected static bool costSettingConditionIsTrue(CostSettingCondition costSettingCondition, ConditionEvaluatorContext context)
        {
            ResolveAppSettingValueContext resolveAppSettingValueContext = ThreadContext<ResolveAppSettingValueContext>.Current ??
                ResolveAppSettingValueContext.GetContext(context.EntityData);

            if (resolveAppSettingValueContext == null)
                throw new PlatformException(message: "ResolveAppSettingValueContext not in context");

            EntityAttributeDataType dataType = EntityAttributeDataType.Default;
            string value = "";

            if (!resolveAppSettingValueContext.ResolveCostProjectSettingValue(costSettingCondition.Name(), out value, out dataType))
                return false;

            string typeConditionValue = getTypeConditionValue(costSettingCondition, context);

            return typeConditionIsTrue(
                leftSide: value,
                rightSide: typeConditionValue,
                conditionType: costSettingCondition.ConditionType(),
                dataType: dataType,
                precision: costSettingCondition.Precision());
        }

        /// <summary>
        /// Domain-setting counterpart of costSettingConditionIsTrue, with the same two-step
        /// resolver lookup and the same false result for an unresolved name.
        /// </summary>
        protected static bool domainSettingConditionIsTrue(DomainSettingCondition domainSettingCondition, ConditionEvaluatorContext context)
        {
            ResolveAppSettingValueContext resolveAppSettingValueContext = ThreadContext<ResolveAppSettingValueContext>.Current ??
                ResolveAppSettingValueContext.GetContext(context.EntityData);

            if (resolveAppSettingValueContext == null)
                throw new PlatformException(message: "ResolveAppSettingValueContext not in context");

            EntityAttributeDataType dataType = EntityAttributeDataType.Default;
            string value = "";

            if (!resolveAppSettingValueContext.ResolveDomainSettingValue(domainSettingCondition.Name(), out value, out dataType))
                return false;

            string typeConditionValue = getTypeConditionValue(domainSettingCondition, context);

            return typeConditionIsTrue(
                leftSide: value,
                rightSide: typeConditionValue,
                conditionType: domainSettingCondition.ConditionType(),
                dataType: dataType,
                precision: domainSettingCondition.Precision());
        }

        /// <summary>
        /// Counts the entities at Path only for the six comparison types; three resolved entities
        /// with GreaterThan and value "2" compare 3 &gt; 2 as decimals and pass. For any other type
        /// the left side stays null without resolving the path, so HasNoValue passes and HasValue
        /// fails.
        /// </summary>
        protected static bool countConditionIsTrue(CountCondition countCondition, ConditionEvaluatorContext context)
        {
            DataConditionType conditionType = countCondition.ConditionType();

            EntityData entityData = context.EntityData;
            EntityAttributeDataType dataType = EntityAttributeDataType.Entity;
            string leftSide = null;

            if (evaluateCount(conditionType: conditionType))
            {
                IEnumerable<EntityData> entities = entityData.ResolveEntities(path: countCondition.Path());

                // A null result from ResolveEntities counts as zero rather than failing.
                int count = entities?.Count() ?? 0;
                leftSide = count.ToString();
            }


            return typeConditionIsTrue(countCondition, context, dataType, conditionType, null, leftSide);
        }

        /// <summary>
        /// Evaluates a DataCondition against the context entity, or against the hub's
        /// binding-source entity when BindingSource is set, which needs a current HubInstance.
        /// WhereAll, WhereAny and IsDistinct are handled directly; every other type reads a left
        /// side from entity attributes and hands off to typeConditionIsTrue.
        /// </summary>
        protected static bool dataConditionIsTrue(DataCondition dataCondition, ConditionEvaluatorContext context)
        {
            DataConditionType conditionType = dataCondition.ConditionType();

            EntityData entityData = context.EntityData;
            if (!string.IsNullOrEmpty(dataCondition.BindingSource()))
            {
                entityData = ThreadContext<HubInstance>.Current.GetBindingSourceEntity(dataCondition.BindingSource());
            }

            switch (conditionType)
            {
                // Every entity at Path must satisfy the child; each is evaluated with itself as
                // both left and right side, carrying the caller's flags, formatter, new ids and
                // ancestor resolver. No entities, or no child condition, yields true.
                case DataConditionType.WhereAll:
                    var allCondition = dataCondition.FirstOrDefault();
                    if (allCondition != null)
                    {
                        IEnumerable<EntityData> allEntities = entityData.ResolveEntities(path: dataCondition.Path());
                        foreach (var item in allEntities)
                        {
                            if (!evaluate(condition: allCondition, entityData: item, rightSideEntityData: item, flags: context.Flags, attributeFormatter: context.AttributeFormatter, newEntities: context.NewEntities, ancestorResolver: context.AncestorResolver))
                                return false;
                        }
                    }
                    return true;
                // At least one entity must satisfy the child; an empty collection gives false, but
                // a missing child condition gives true.
                case DataConditionType.WhereAny:
                    var anyCondition = dataCondition.FirstOrDefault();
                    if (anyCondition != null)
                    {
                        IEnumerable<EntityData> anyEntities = entityData.ResolveEntities(path: dataCondition.Path());
                        foreach (var item in anyEntities)
                        {
                            if (evaluate(condition: anyCondition, entityData: item, rightSideEntityData: item, flags: context.Flags, attributeFormatter: context.AttributeFormatter, newEntities: context.NewEntities, ancestorResolver: context.AncestorResolver, parsedExpressionContextResolver: context.ParsedExpressionContextResolver))
                                return true;
                        }
                        return false;
                    }
                    return true;
                case DataConditionType.IsDistinct:
                    return distinctDataConditionIsTrue(dataCondition, context);
            }

            EntityAttributeDataType dataType = EntityAttributeDataType.Default;

            List<string> leftSideValues = null;
            string leftSide = null;
            if (evaluateLeftSide(conditionType))
            {
                // For HasValue, HasNoValue, IsTrue and IsFalse on a condition that gives only
                // ValuePath, the values are read from the right-side entity. In every other case
                // Path is evaluated as an expression against the left entity and the resulting
                // text is used as the attribute path.
                if(!evaluateRightSide(conditionType) && dataCondition.ValuePath() != null && dataCondition.Path() == null)
                {
                    leftSideValues = resolveValues(context, context.RightSideEntityData, dataCondition.ValuePath(), dataCondition, out dataType);
                    // leftSide is the first collected value, or empty when none resolved, so a
                    // single-valued path compares as a plain string while leftSideValues keeps the
                    // full list for multi-value checks.
                    leftSide = leftSideValues.FirstOrDefault() ?? string.Empty;
                }
                else
                {
                    // The path expression uses the default adapter here, not the caller's
                    // ParsedExpressionContextResolver.
                    var parser = ExpressionParser.Parse(expression: dataCondition.Path());
                    string pathSide = parser.EvaluateToString(context: DefaultParsedExpressionContextAdapter.Instance(), entityData: entityData);
                    leftSideValues = resolveValues(context: context, entityData: entityData, path: pathSide, dataCondition: dataCondition, attributeDataType: out dataType);
                    leftSide = leftSideValues.FirstOrDefault() ?? string.Empty;
                }
            }

            return typeConditionIsTrue(dataCondition, context, dataType, conditionType, leftSideValues, leftSide);
        }

        /// <summary>
        /// Finishes a comparison once the left side is known. In and NotIn go to their own matcher;
        /// otherwise the right side is computed and token-replaced, both sides are lowered when
        /// casing is ignored, and more than one left value switches to list semantics.
        /// </summary>
        protected static bool typeConditionIsTrue(TypeCondition typeCondition, ConditionEvaluatorContext context, EntityAttributeDataType dataType, DataConditionType conditionType,
            List<string> leftSideValues,
            string leftSide)
        {
            if(conditionType == DataConditionType.In || conditionType == DataConditionType.NotIn)
            {
                return typeConditionInIsTrue(
                    typeCondition: typeCondition,
                    context: context,
                    conditionType: conditionType,
                    leftSide: leftSide);
            }

            string rightSide = null;
            if (evaluateRightSide(conditionType))
            {
                EntityAttributeDataType rightSideType;

                rightSide = replaceAttributeTokens(getTypeConditionValue(typeCondition: typeCondition, context: context), context, out rightSideType);
                // A DateTime attribute compared with a date-only right side is compared by day
                // alone, so the time of day on the left cannot make a same-day value compare as
                // greater.
                if(dataType == EntityAttributeDataType.DateTime && rightSideType == EntityAttributeDataType.Date)
                {
                    dataType = EntityAttributeDataType.Date;
                }
            }


            if (context.IgnoreCasing || (typeCondition as DataCondition)?.IgnoreCasing() == true)
            {
                // Only the single leftSide is lowered here; leftSideValues were already lowered in
                // resolveValues under the same casing rule.
                leftSide = leftSide?.ToLower();
                rightSide = rightSide?.ToLower();
            }

            // Exactly one value takes the scalar path below, so list rules such as EqualTo needing
            // a single item apply only from two values up.
            if (leftSideValues != null && leftSideValues.Count() > 1)
            {
                return typeListConditionIsTrue(
                        leftSide: leftSideValues,
                        rightSide: rightSide,
                        conditionType: conditionType,
                        dataType: dataType,
                        precision: typeCondition.Precision());
            }

            return typeConditionIsTrue(
                    leftSide: leftSide,
                    rightSide: rightSide,
                    conditionType: conditionType,
                    dataType: dataType,
                    precision: typeCondition.Precision());
        }

        /// <summary>
        /// Handles In and NotIn: Values is evaluated as an expression against the right-side
        /// entity, then split on commas with entries trimmed and empty ones dropped. For example
        /// "Open, Closed,,Draft" gives Open, Closed and Draft, and a left side of "Closed" is In.
        /// Without a comma the whole text must equal the left side exactly.
        /// </summary>
        protected static bool typeConditionInIsTrue(TypeCondition typeCondition, ConditionEvaluatorContext context, 
            DataConditionType conditionType, string leftSide
            )
        {
            var parser = ExpressionParser.Parse(expression: typeCondition.Values());
            string rightSide = parser.EvaluateToString(
                context: context.ParsedExpressionContextResolver == null ? DefaultParsedExpressionContextAdapter.Instance() : context.ParsedExpressionContextResolver(),
                entityData: context.RightSideEntityData);

            // Both the list form and a single value are lower-cased when casing is ignored.
            if (context.IgnoreCasing || (typeCondition as DataCondition)?.IgnoreCasing() == true)
            {
                rightSide = rightSide.ToLower();
            }

            string[] rightSideList = null;
            if (rightSide.Contains(_comma))
            {
                rightSideList = rightSide.Split(new string[] { _comma }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToArray();
            }

            switch (conditionType)
            {
                case DataConditionType.In:
                    // Membership is exact string equality after trimming the list entries only, so
                    // a left side of " Closed" would not match.
                    if (rightSideList != null)
                        return rightSideList.Contains(leftSide);
                    return rightSide.Equals(leftSide);
                case DataConditionType.NotIn:
                    if (rightSideList != null)
                        return !rightSideList.Contains(leftSide);
                    return !rightSide.Equals(leftSide);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Visual conditions get their left side only from the caller's ResolveVisualValue callback
        /// and are compared as Text; callers that did not supply the callback get a
        /// PlatformException.
        /// </summary>
        protected static bool visualConditionIsTrue(VisualCondition visualCondition, ConditionEvaluatorContext context)
        {
            if (context.ResolveVisualValue == null)
                throw new PlatformException(message: "Encountered a visual condition but ResolveVisualValue is not d");

            string leftSide = context.ResolveVisualValue(visualCondition);

            return typeConditionIsTrue(visualCondition, context, EntityAttributeDataType.Text, visualCondition.ConditionType(), null, leftSide);
        }

        /// <summary>
        /// Convenience overload for callers that do not need the resolved data type.
        /// </summary>
        protected static string attributeToString(AttributeFormatter attributeFormatter, EntityData entityData, string attributePath)
        {
            EntityAttributeDataType dataType;
            return attributeToString(attributeFormatter, entityData, attributePath, out dataType);
        }

        /// <summary>
        /// Reads an attribute as text through the formatter and reports its data type. Because of
        /// the conversion below, attributes read here reach dateConditionIsTrue for ordering rather
        /// than timeConditionIsTrue.
        /// </summary>
        protected static string attributeToString(AttributeFormatter attributeFormatter, EntityData entityData, string attributePath, out EntityAttributeDataType attributeDataType)
        {
            EntityAttributeDataType dataType;
            string value = attributeFormatter.AttributeToString(entityData, attributePath, out dataType);

            if (dataType == EntityAttributeDataType.Time)
            {
                // convert Time data type to DateTime data type
                // convert value to dateTime
                dataType = EntityAttributeDataType.DateTime;
                value = attributeFormatter.AttributeToString(entityData, attributePath, dataType);
            }
            attributeDataType = dataType;
            return value;
        }

        /// <summary>
        /// Resolves path from entityData and collects the named attribute, the last named part of
        /// path, from every entity reached, skipping empty values and lowering the rest when casing
        /// is ignored. The reported type is that of the first item that reports a non-Default type,
        /// and a null entityData yields an empty list with Default type.
        /// </summary>
        protected static List<string> resolveValues(ConditionEvaluatorContext context, EntityData entityData, string path, DataCondition dataCondition, out EntityAttributeDataType attributeDataType)
        {
            List<string> leftSideValues = new List<string>();

            string attributeName = ObjectNameHelper.GetLastNamedPart(path);
            EntityAttributeDataType resultDataType = EntityAttributeDataType.Default;

            entityData?.Resolve(path: path, onResolved: (entities) =>
            {
                foreach (var item in entities)
                {
                    EntityAttributeDataType leftSideDataType;
                    string leftSideValue = attributeToString(context.AttributeFormatter, item, attributeName, out leftSideDataType);
                    if (resultDataType == EntityAttributeDataType.Default)
                        resultDataType = leftSideDataType;
                    if (!string.IsNullOrEmpty(leftSideValue))
                    {
                        if (dataCondition.IgnoreCasing() || context.IgnoreCasing)
                        {
                            leftSideValue = leftSideValue.ToLower();
                        }
                        leftSideValues.Add(leftSideValue);
                    }
                }
            }, finalSegmentIsAttribute: true);

            attributeDataType = resultDataType;
            return leftSideValues;
        }

        /// <summary>
        /// Compares the context entity's hub path with the token-replaced Value as Text; only the
        /// context-wide IgnoreCasing flag lowers both sides.
        /// </summary>
        protected static bool hubPathConditionIsTrue(HubPathCondition hubPathCondition, ConditionEvaluatorContext context)
        {
            DataConditionType conditionType = hubPathCondition.ConditionType();

            string leftSide = context.EntityData.HubPath();

            EntityAttributeDataType rightSideDataType;
            string rightSide = replaceAttributeTokens(hubPathCondition.Value(), context, out rightSideDataType);

            if(context.IgnoreCasing)
            {
                leftSide = leftSide?.ToLower();
                rightSide = rightSide?.ToLower();
            }

            return typeConditionIsTrue(
                    leftSide: leftSide,
                    rightSide: rightSide,
                    conditionType: conditionType,
                    dataType: EntityAttributeDataType.Text,
                    precision: hubPathCondition.Precision());
        }

        /// <summary>
        /// Without a HubInstance the entity's own access level is compared with Text type, a
        /// missing level counting as "0"; with a hub the decision is delegated entirely to it.
        /// </summary>
        protected static bool accessLevelConditionIsTrue(AccessLevelCondition accessLevelCondition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
            {
                DataConditionType conditionType = accessLevelCondition.ConditionType();

                EntityData entityData = context.EntityData;
                string leftSide = entityData.AccessLevel() == null ? "0" : entityData.AccessLevel().ToString();

                EntityAttributeDataType rightSideDataType;
                string rightSide = replaceAttributeTokens(accessLevelCondition.Value(), context, out rightSideDataType);

                if (context.IgnoreCasing)
                {
                    leftSide = leftSide?.ToLower();
                    rightSide = rightSide?.ToLower();
                }

                return typeConditionIsTrue(
                        leftSide: leftSide,
                        rightSide: rightSide,
                        conditionType: conditionType,
                        dataType: EntityAttributeDataType.Text,
                        precision: accessLevelCondition.Precision());

            }
            else
            {
                return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition: accessLevelCondition, context: context);
            }
        }

        /// <summary>
        /// NewEntity holds for an entity with id 0 or whose id is in NewEntities. ExistingEntity
        /// requires NewEntities to be supplied and not contain the id, so it is false when none
        /// were given. DeletedEntity goes to the hub, and any other type is false.
        /// </summary>
        protected static bool entityConditionIsTrue(EntityCondition entityCondition, ConditionEvaluatorContext context)
        {
            EntityConditionType conditionType = entityCondition.ConditionType();

            EntityData entity = context.EntityData;

            switch (conditionType)
            {
                case EntityConditionType.NewEntity:
                    return entity.Id() == 0 || (context.NewEntities != null && context.NewEntities.Any(id => id == entity.Id()));
                case EntityConditionType.ExistingEntity:
                    return context.NewEntities != null && !context.NewEntities.Any(id => id == entity.Id());
                case EntityConditionType.DeletedEntity:
                    return platformConditionIsTrue(entityCondition, context);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Shared delegation for conditions decided entirely by the HubInstance on this thread;
        /// without one it throws instead of picking a result.
        /// </summary>
        protected static bool platformConditionIsTrue(Condition condition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "Encountered a platform condition but no HubInstance was available");

            return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition: condition, context: context);
        }

        /// <summary>
        /// The local true is ANDed with the hub's result, so the returned value is exactly what the
        /// hub decides.
        /// </summary>
        protected static bool accountDataConditionIsTrue(Condition condition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "Encountered a platform condition but no HubInstance was available");

            bool accountLogicWorkaroundValue = true;
            return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition, context) & accountLogicWorkaroundValue;
        }

        /// <summary>
        /// Like platformConditionIsTrue, this helper and the next four throw without a HubInstance
        /// and otherwise return the hub's answer unchanged.
        /// </summary>
        protected static bool configurationDataConditionIsTrue(Condition condition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "Encountered a platform condition but no HubInstance was available");

            return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition: condition, context: context);
        }

        protected static bool defaultDataConditionIsTrue(Condition condition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "Encountered a platform condition but no HubInstance was available");

            return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition: condition, context: context);
        }

        protected static bool shareConditionIsTrue(Condition condition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "Encountered a platform condition but no HubInstance was available");

            return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition: condition, context: context);
        }

        protected static bool entityFlowConditionIsTrue(Condition condition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "Encountered a platform condition but no HubInstance was available");

            return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition: condition, context: context);
        }

        protected static bool referenceEvaluationConditionIsTrue(ReferenceEvaluationCondition condition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current == null)
                throw new PlatformException(message: "Encountered a platform condition but no HubInstance was available");

            return ThreadContext<HubInstance>.Current.EvaluatePlatformCondition(condition: condition, context: context);
        }

        /// <summary>
        /// Permission checks use the thread's ConditionEvaluationContext and, unlike contact and
        /// company checks, pass the context entity along.
        /// </summary>
        protected static bool permissionConditionIsTrue(PermissionCondition permissionCondition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<ConditionEvaluationContext>.Current == null)
                throw new PlatformException(message: "Encountered an Actor condition but no ConditionEvaluationContext was available");

            return ThreadContext<ConditionEvaluationContext>.Current.IsTrue(context.EntityData, permissionCondition);
        }

        /// <summary>
        /// Contact and company conditions are judged without any entity, solely by the thread's
        /// ConditionEvaluationContext.
        /// </summary>
        protected static bool contactConditionIsTrue(ContactCondition contactCondition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<ConditionEvaluationContext>.Current == null)
                throw new PlatformException(message: "Encountered an Actor condition but no ConditionEvaluationContext was available");

            return ThreadContext<ConditionEvaluationContext>.Current.IsTrue(contactCondition);
        }

        protected static bool companyConditionIsTrue(CompanyCondition companyCondition, ConditionEvaluatorContext context)
        {
            if (ThreadContext<ConditionEvaluationContext>.Current == null)
                throw new PlatformException(message: "Encountered an Actor condition but no ConditionEvaluationContext was available");

            return ThreadContext<ConditionEvaluationContext>.Current.IsTrue(companyCondition);
        }

        /// <summary>
        /// True only when a HubInstance reports the attribute at Path as modified on the context
        /// entity; without a hub it is false rather than an error.
        /// </summary>
        protected static bool attributeStateConditionIsTrue(AttributeStateCondition attributeState, ConditionEvaluatorContext context)
        {
            if (ThreadContext<HubInstance>.Current != null)
                return ThreadContext<HubInstance>.Current.IsModified(context.EntityData, attributeState.Path());

            return false;
        }
        /// <summary>
        /// Evaluates a condition on a named variable from the thread's VariableContext. WhereAll
        /// and WhereAny test the child against each entity the variable resolves to, like the
        /// data-condition versions. Otherwise, with a Path the left side is a list of that
        /// attribute from every resolved entity; without one it is the variable's single string
        /// form.
        /// </summary>
        protected static bool variableConditionIsTrue(VariableCondition variableCondition, ConditionEvaluatorContext context)
        {
            EntityAttributeDataType dataType = EntityAttributeDataType.Default;
            List<string> leftSideValues = null;

            DataConditionType conditionType = variableCondition.ConditionType();

            switch(conditionType)
            {
                case DataConditionType.WhereAll:
                    var allCondition = variableCondition.FirstOrDefault();
                    if (allCondition != null)
                    {
                        // A variable that resolves to no entities is treated as an empty set, so
                        // WhereAll passes and WhereAny fails.
                        var entities = ThreadContext<VariableContext>.Current.ResolveToEntity(variableCondition.Name()) ?? new EntityData[0];
                        foreach (var entity in entities)
                        {
                            if (!evaluate(condition: allCondition, entityData: entity, rightSideEntityData: entity, flags: context.Flags, attributeFormatter: context.AttributeFormatter, newEntities: context.NewEntities, ancestorResolver: context.AncestorResolver))
                                return false;
                        }
                    }
                    return true;
                case DataConditionType.WhereAny:
                    var anyCondition = variableCondition.FirstOrDefault();
                    if (anyCondition != null)
                    {
                        var entities = ThreadContext<VariableContext>.Current.ResolveToEntity(variableCondition.Name()) ?? new EntityData[0];
                        foreach (var entity in entities)
                        {
                            if (evaluate(condition: anyCondition, entityData: entity, rightSideEntityData: entity, flags: context.Flags, attributeFormatter: context.AttributeFormatter, newEntities: context.NewEntities, ancestorResolver: context.AncestorResolver))
                                return true;
                        }
                        return false;
                    }
                    return true;
            }

            string leftSide = null;
            EntityData[] resolvedEntities = null;

            if (evaluateLeftSide(conditionType))
            {
                if (ThreadContext<VariableContext>.Current == null)
                    throw new PlatformException(message: "VariableValueProvider is null");

                if (!string.IsNullOrEmpty(variableCondition.Path()))
                {
                    // Empty attribute values are left out, so a variable with two entities where
                    // one lacks the attribute yields a one-item list.
                    resolvedEntities = ThreadContext<VariableContext>.Current.ResolveToEntity(variableCondition.Name()) ?? new EntityData[0];
                    leftSideValues = new List<string>();
                    foreach (var resolvedEntity in resolvedEntities)
                    {
                        var leftSideValue = attributeToString(context.AttributeFormatter, resolvedEntity, variableCondition.Path());
                        if (!string.IsNullOrEmpty(leftSideValue))
                        {
                            if (context.IgnoreCasing)
                            {
                                leftSideValue = leftSideValue.ToLower();
                            }
                            leftSideValues.Add(leftSideValue);
                        }
                    }
                }
                else
                {
                    leftSide = resolveVariableToString(variableCondition.Name());
                }
            }

            string rightSide = null;

            // Reset before getTypeConditionValue, which sets it only for a Current Date or
            // DateTime value, so a type left by an earlier condition on this context cannot leak
            // into this comparison.
            context.ResolvedDataType = EntityAttributeDataType.Default;
            if (evaluateRightSide(conditionType))
            {
                EntityAttributeDataType rightSideDataType;

                rightSide = replaceAttributeTokens(getTypeConditionValue(variableCondition, context), context, out rightSideDataType);
            }

            if (context.IgnoreCasing)
            {
                leftSide = leftSide?.ToLower();
                rightSide = rightSide?.ToLower();
            }

            // dataType is still Default here, so the comparison type comes solely from a Current
            // date value on the right; otherwise Default is used.
            if (context.ResolvedDataType != EntityAttributeDataType.Default && dataType == EntityAttributeDataType.Default)
                dataType = context.ResolvedDataType;

            // Whenever a Path was given the list rules apply, even with zero or one value;
            // HasValue then means at least one non-empty attribute.
            if (resolvedEntities != null)
            {
                return typeListConditionIsTrue(leftSideValues, rightSide, conditionType, dataType, variableCondition.Precision());
            }
            return typeConditionIsTrue(leftSide, rightSide, conditionType, dataType, variableCondition.Precision());
        }

        /// <summary>
        /// Formats a variable for comparison: currency values are rounded to five places, so
        /// 12.3456789 becomes 12.34568; entity variables use the first entity's ToString; all
        /// others use the context's string form. A current VariableContext must exist.
        /// </summary>
        protected static string resolveVariableToString(string variableName)
        {
            if (ThreadContext<VariableContext>.Current.IsCurrency(variableName))
            {
                return Math.Round(ThreadContext<VariableContext>.Current.ResolveToDecimal(variableName), _defaultCurrencyPrecision).ToString();
            }
            if (ThreadContext<VariableContext>.Current.IsEntity(variableName))
            {
                var entities = ThreadContext<VariableContext>.Current.ResolveToEntity(variableName);
                if (entities != null && entities.Any())
                {
                    var entity = entities.FirstOrDefault();
                    if (entity != null)
                    {
                        return entity.ToString();
                    }
                }
            }
            return ThreadContext<VariableContext>.Current.ResolveToString(variableName);
        }

        /// <summary>
        /// Compares a named flag from the context's flag dictionary. A missing flag, or no
        /// dictionary at all, passes only HasNoValue; otherwise the flag's own value and data type
        /// form the left side.
        /// </summary>
        protected static bool flagConditionIsTrue(FlagCondition flagCondition, ConditionEvaluatorContext context)
        {
            EntityAttributeDataType dataType = EntityAttributeDataType.Default;

            DataConditionType conditionType = flagCondition.ConditionType();

            string leftSide = null;
            if (evaluateLeftSide(conditionType))
            {
                Flag flag = null;

                if (context.Flags?.TryGetValue(key: flagCondition.Flag(), value: out flag) != true)
                {
                    if (conditionType == DataConditionType.HasNoValue)
                    {
                        return true;
                    }

                    return false;
                }

                dataType = flag.DataType;
                leftSide = flag.Value;
            }

            string rightSide = null;
            if (evaluateRightSide(conditionType))
            {
                EntityAttributeDataType rightSideDataType;
                rightSide = replaceAttributeTokens(getTypeConditionValue(flagCondition, context), context, out rightSideDataType);

                // Same DateTime-versus-Date narrowing as in typeConditionIsTrue, so a date-only
                // right side compares by day.
                if(dataType == EntityAttributeDataType.DateTime && rightSideDataType == EntityAttributeDataType.Date)
                {
                    dataType = EntityAttributeDataType.Date;
                }
            }

            return typeConditionIsTrue(leftSide, rightSide, conditionType, dataType, flagCondition.Precision());
        }

        /// <summary>
        /// Compares an environment setting as Text; an unknown name becomes an empty string, so
        /// unlike app settings it does not fail by itself and HasNoValue passes.
        /// </summary>
        protected static bool environmentSettingConditionIsTrue(EnvironmentSettingCondition environmentSettingCondition, ConditionEvaluatorContext context)
        {
            ResolveEnvironmentSettingValueContext resolveEnvironmentSettingValueContext = ResolveEnvironmentSettingValueContext.Instance;

            if (resolveEnvironmentSettingValueContext == null)
                throw new PlatformException(message: "ResolveEnvironmentSettingValueContext not in context");
            
            if (!resolveEnvironmentSettingValueContext.ResolveEnvironmentSettingValue(environmentSettingCondition.Name(), out var value))
                value = string.Empty;

            string typeConditionValue = getTypeConditionValue(environmentSettingCondition, context);

            return typeConditionIsTrue(
                leftSide: value,
                rightSide: typeConditionValue,
                conditionType: environmentSettingCondition.ConditionType(),
                dataType: EntityAttributeDataType.Text,
                precision: environmentSettingCondition.Precision());
        }

        /// <summary>
        /// Core comparison of two strings. StartsWith and EndsWith ignore case while Contains and
        /// DoesNotContain are case-sensitive; equality tries numbers before text; ordering picks
        /// date, time or decimal by data type; HasValue, HasNoValue, IsTrue and IsFalse look only
        /// at the left side.
        /// </summary>
        protected static bool typeConditionIsTrue(string leftSide, string rightSide,
            DataConditionType conditionType, EntityAttributeDataType dataType, int? precision)
        {
            switch (conditionType)
            {
                case DataConditionType.StartsWith:
                    return leftSide.StartsWith(rightSide ?? string.Empty, StringComparison.OrdinalIgnoreCase);
                case DataConditionType.EndsWith:
                    return leftSide.EndsWith(rightSide ?? string.Empty, StringComparison.OrdinalIgnoreCase);
                case DataConditionType.Contains:
                    return leftSide.Contains(rightSide ?? string.Empty);
                case DataConditionType.DoesNotContain:
                    return !leftSide.Contains(rightSide ?? string.Empty);
                case DataConditionType.EqualTo:
                    // Numeric equality is tried for non-text types or when a Precision is given,
                    // and only if both sides parse as decimals; "1.50" and "1.5" are equal as
                    // decimals but not by string equality. Anything that fails to parse drops to
                    // exact string equality.
                    if (!DataHelper.IsTextDataType(dataType) || precision.HasValue)
                    {
                        decimal leftDecimal;
                        decimal rightDecimal;
                        if (decimal.TryParse(leftSide, out leftDecimal) && decimal.TryParse(rightSide, out rightDecimal))
                        {
                            return decimalConditionIsTrue(
                                    leftDecimal: leftDecimal,
                                    rightDecimal: rightDecimal,
                                    conditionType: conditionType,
                                    dataType: dataType,
                                    precision: precision);
                        }
                    }
                    // If All else fails do a string comparison
                    return string.Equals(leftSide, rightSide);
                case DataConditionType.NotEqualTo:
                    // Mirror of EqualTo with the result negated, including the fallback to string
                    // inequality.
                    if (!DataHelper.IsTextDataType(dataType) || precision.HasValue)
                    {
                        decimal leftDecimal;
                        decimal rightDecimal;
                        if (decimal.TryParse(leftSide, out leftDecimal) && decimal.TryParse(rightSide, out rightDecimal))
                        {
                            return decimalConditionIsTrue(
                                    leftDecimal: leftDecimal,
                                    rightDecimal: rightDecimal,
                                    conditionType: conditionType,
                                    dataType: dataType,
                                    precision: precision);
                        }
                    }

                    return !string.Equals(leftSide, rightSide);

                case DataConditionType.LessThan:
                case DataConditionType.LessThanOrEqualTo:
                case DataConditionType.GreaterThan:
                case DataConditionType.GreaterThanOrEqualTo:
                    // Date and DateTime parse both sides as dates, Time uses the h:mm tt pattern,
                    // and every other type, text included, is compared as decimals, where
                    // unparsable text counts as zero.
                    if (dataType == EntityAttributeDataType.Date || dataType == EntityAttributeDataType.DateTime)
                    {
                        return dateConditionIsTrue(
                                leftSide: leftSide,
                                rightSide: rightSide,
                                conditionType: conditionType,
                                dataType: dataType);
                    }
                    else if (dataType == EntityAttributeDataType.Time)
                    {
                        return timeConditionIsTrue(
                                leftSide: leftSide,
                                rightSide: rightSide,
                                conditionType: conditionType,
                                dataType: dataType);
                    }
                    else
                    {
                        return decimalConditionIsTrue(
                                leftSide: leftSide,
                                rightSide: rightSide,
                                conditionType: conditionType,
                                dataType: dataType,
                                precision: precision);
                    }
                case DataConditionType.HasNoValue:
                    // For Guid data the parsed value is compared with Guid.Empty instead of
                    // checking the text, so text that parses to Guid.Empty counts as no value.
                    if (dataType == EntityAttributeDataType.Guid && Guid.TryParse(leftSide, out var leftGuid))
                    {
                        return leftGuid == Guid.Empty;
                    }
                    return string.IsNullOrEmpty(leftSide);
                case DataConditionType.HasValue:
                    if (dataType == EntityAttributeDataType.Guid && Guid.TryParse(leftSide, out var guid))
                    {
                        return guid != Guid.Empty;
                    }
                    return !string.IsNullOrEmpty(leftSide);
                case DataConditionType.IsTrue:
                case DataConditionType.IsFalse:
                    return booleanConditionIsTrue(leftSide, conditionType);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Parses both sides with the invariant "h:mm tt" pattern and compares only time of day, so
        /// "9:05 AM" is less than "2:30 PM". Text that does not parse is compared as midnight.
        /// </summary>
        protected static bool timeConditionIsTrue(string leftSide, string rightSide, DataConditionType conditionType,
            EntityAttributeDataType dataType)
        {
            DateTime.TryParseExact(leftSide, "h:mm tt", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var leftTime);
            DateTime.TryParseExact(rightSide, "h:mm tt", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var rightTime);
            var leftTimeSpan = leftTime.TimeOfDay;
            var rightTimeSpan = rightTime.TimeOfDay;
            switch (conditionType)
            {
                case DataConditionType.GreaterThan:
                    return leftTimeSpan > rightTimeSpan;
                case DataConditionType.GreaterThanOrEqualTo:
                    return leftTimeSpan >= rightTimeSpan;
                case DataConditionType.LessThan:
                    return leftTimeSpan < rightTimeSpan;
                case DataConditionType.LessThanOrEqualTo:
                    return leftTimeSpan <= rightTimeSpan;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// List form of the comparison, used when more than one left value exists or a variable
        /// Path was given. Contains and DoesNotContain test exact membership, EqualTo needs exactly
        /// one item equal to the right side, and NotEqualTo is true for any other count. With
        /// values A and B, Contains "A" passes but EqualTo "A" fails.
        /// </summary>
        protected static bool typeListConditionIsTrue(List<string> leftSide, string rightSide,
            DataConditionType conditionType, EntityAttributeDataType dataType, int? precision)
        {
            switch (conditionType)
            {
                case DataConditionType.Contains:
                    return leftSide.Contains(item: rightSide);
                case DataConditionType.DoesNotContain:
                    return !leftSide.Contains(item: rightSide);
                case DataConditionType.HasValue:
                    return leftSide.Count() > 0;
                case DataConditionType.HasNoValue:
                    return leftSide.Count() == 0;
                case DataConditionType.WhereAll:
                    return leftSide.All(o => o == rightSide);
                case DataConditionType.WhereAny:
                    return leftSide.Any(o => o == rightSide);
                case DataConditionType.EqualTo:
                    return leftSide.Count() == 1 && leftSide[0] == rightSide;
                case DataConditionType.NotEqualTo:
                    return leftSide.Count() != 1 || leftSide.FirstOrDefault() != rightSide;
                default:
                    // Other types, such as ordering, work only on a one-item list by delegating to
                    // the scalar comparison; an empty or longer list throws.
                    if (leftSide.Count() == 1)
                    {
                        return typeConditionIsTrue(
                            leftSide: leftSide.FirstOrDefault(),
                            rightSide: rightSide,
                            conditionType: conditionType,
                            dataType: dataType,
                            precision: precision
                            );
                    }
                    throw new NotImplementedException($"{conditionType} is not implemented for a multi-item list condition");
            }
        }

        /// <summary>
        /// Only text that bool.TryParse accepts, "true" or "false" in any casing, is judged;
        /// anything else, including "1" or empty, fails both IsTrue and IsFalse.
        /// </summary>
        protected static bool booleanConditionIsTrue(string leftSide, DataConditionType conditionType)
        {
            bool left = false;
            if (bool.TryParse(leftSide, out left))
            {
                switch (conditionType)
                {
                    case DataConditionType.IsTrue:
                        return left;
                    case DataConditionType.IsFalse:
                        return !left;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses both sides with the current culture; unparsable text becomes DateTime.MinValue
        /// and so compares earlier than any real date. For Date data the time of day is dropped
        /// first, so two values on the same day pass GreaterThanOrEqualTo.
        /// </summary>
        protected static bool dateConditionIsTrue(string leftSide, string rightSide,
            DataConditionType conditionType, EntityAttributeDataType dataType)
        {
            DateTime leftDateTime = DateTime.MinValue;
            DateTime rightDateTime = DateTime.MinValue;

            DateTime.TryParse(leftSide, out leftDateTime);
            DateTime.TryParse(rightSide, out rightDateTime);

            if (dataType == EntityAttributeDataType.Date)
            {
                leftDateTime = leftDateTime.Date;
                rightDateTime = rightDateTime.Date;
            }

            switch (conditionType)
            {
                case DataConditionType.GreaterThan:
                    return leftDateTime > rightDateTime;
                case DataConditionType.GreaterThanOrEqualTo:
                    return leftDateTime >= rightDateTime;
                case DataConditionType.LessThan:
                    return leftDateTime < rightDateTime;
                case DataConditionType.LessThanOrEqualTo:
                    return leftDateTime <= rightDateTime;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Unparsable sides become zero, so "abc" GreaterThan "-1" is true; the comparison itself
        /// is done by the decimal overload.
        /// </summary>
        protected static bool decimalConditionIsTrue(string leftSide, string rightSide,
            DataConditionType conditionType, EntityAttributeDataType dataType, int? precision)
        {
            decimal leftDecimal;
            decimal.TryParse(leftSide, out leftDecimal);
            decimal rightDecimal;
            decimal.TryParse(rightSide, out rightDecimal);

            return decimalConditionIsTrue(leftDecimal, rightDecimal, conditionType, dataType, precision);
        }

        /// <summary>
        /// Both sides are rounded to the given Precision, or to 5 places for Currency and 8
        /// otherwise, with banker's rounding before comparing. As currency, 10.123455 and 10.123465
        /// both round to 10.12346 and are EqualTo.
        /// </summary>
        protected static bool decimalConditionIsTrue(decimal leftDecimal, decimal rightDecimal,
            DataConditionType conditionType, EntityAttributeDataType dataType, int? precision)
        {
            if (!precision.HasValue)
                precision = dataType == EntityAttributeDataType.Currency ? _defaultCurrencyPrecision : _defaultDecimalPrecision;

            if (precision.HasValue)
            {
                leftDecimal = Decimal.Round(leftDecimal, precision.Value, MidpointRounding.ToEven);
                rightDecimal = Decimal.Round(rightDecimal, precision.Value, MidpointRounding.ToEven);
            }

            switch (conditionType)
            {
                case DataConditionType.EqualTo:
                    return leftDecimal == rightDecimal;
                case DataConditionType.NotEqualTo:
                    return leftDecimal != rightDecimal;
                case DataConditionType.GreaterThan:
                    return leftDecimal > rightDecimal;
                case DataConditionType.GreaterThanOrEqualTo:
                    return leftDecimal >= rightDecimal;
                case DataConditionType.LessThan:
                    return leftDecimal < rightDecimal;
                case DataConditionType.LessThanOrEqualTo:
                    return leftDecimal <= rightDecimal;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Selects the types for which countConditionIsTrue actually counts; the rest compare
        /// against a null left side.
        /// </summary>
        protected static bool evaluateCount(DataConditionType conditionType)
        {
            switch (conditionType)
            {
                case DataConditionType.GreaterThan:
                case DataConditionType.GreaterThanOrEqualTo:
                case DataConditionType.LessThan:
                case DataConditionType.LessThanOrEqualTo:
                case DataConditionType.EqualTo:
                case DataConditionType.NotEqualTo:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only IsDistinct needs no left side, so callers skip reading attributes for it.
        /// </summary>
        protected static bool evaluateLeftSide(DataConditionType conditionType)
        {
            switch (conditionType)
            {
                case DataConditionType.IsDistinct:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Types that judge the left side alone, or that recurse into a child condition, skip
        /// computing a right side and so trigger no variable, setting or expression lookups.
        /// </summary>
        protected static bool evaluateRightSide(DataConditionType conditionType)
        {
            switch (conditionType)
            {
                case DataConditionType.HasValue:
                case DataConditionType.HasNoValue:
                case DataConditionType.IsTrue:
                case DataConditionType.IsFalse:
                case DataConditionType.WhereAny:
                case DataConditionType.WhereAll:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Picks the right-hand comparison value by precedence: a Current date or date-time, then a
        /// variable, an expression, an app setting, a ValuePath attribute, the caller's
        /// RightSideProvider, and finally the literal Value. Each source that applies returns at
        /// once, except an app setting that fails to resolve, which falls through to the next
        /// source.
        /// </summary>
        protected static string getTypeConditionValue(TypeCondition typeCondition, ConditionEvaluatorContext context)
        {
            Current current = typeCondition.Current();
            if (current != null)
            {
                if(current.Date() || current.DateTime())
                {
                    // The base is UTC now; the offset is applied as days, weeks, months, then
                    // years, and a missing part adds zero. Subtract with Days 1 and Weeks 2 moves
                    // back fifteen days.
                    DateTime currentDateTime = DateTime.UtcNow;
                    DateOffset dateOffset = typeCondition.DateOffset();
                    if(dateOffset != null)
                    {
                        int factor = dateOffset.Mode() == DateOffsetMode.Subtract ? -1 : 1;
                        currentDateTime = currentDateTime.AddDays(factor * dateOffset.Days() ?? 0);
                        currentDateTime = currentDateTime.AddDays(factor * 7 * dateOffset.Weeks() ?? 0);
                        currentDateTime = currentDateTime.AddMonths(factor * dateOffset.Months() ?? 0);
                        currentDateTime = currentDateTime.AddYears(factor * dateOffset.Years() ?? 0);
                    }
                    if (current.Date())
                    {
                        // Writing ResolvedDataType is a side effect that variableConditionIsTrue
                        // reads to compare as Date or DateTime.
                        context.ResolvedDataType = EntityAttributeDataType.Date;
                        // ToShortDateString uses the current culture's short date pattern, so
                        // dateConditionIsTrue must parse it back under the same culture.
                        return currentDateTime.ToShortDateString();
                    }
                    else if (current.DateTime())
                    {
                        context.ResolvedDataType = EntityAttributeDataType.DateTime;
                        return currentDateTime.ToShortDateTimeString();
                    }
                }
            }
            if (!string.IsNullOrEmpty(typeCondition.ValueVariable()))
            {
                if (ThreadContext<VariableContext>.Current == null)
                    throw new PlatformException(message: "Variable Provider Null");

                return resolveVariableToString(typeCondition.ValueVariable());
            }
            
            // Expression values are evaluated against the right-side entity, not the left.
            if(!string.IsNullOrEmpty(typeCondition.ValueExpresion()))
            {
                // return expression evaluated value
                return ExpressionParser.Parse(expression: typeCondition.ValueExpresion())
                    .EvaluateToString(
                        context: context.ParsedExpressionContextResolver == null ? DefaultParsedExpressionContextAdapter.Instance() : context.ParsedExpressionContextResolver(), 
                        entityData: context.RightSideEntityData);
            }

            if (!string.IsNullOrEmpty(typeCondition.ValueSetting()))
            {
                //get the app setting value
                var cache = ThreadContext<ResolveAppSettingValueContext>.Current ??
                    ResolveAppSettingValueContext.GetContext(context.EntityData);
                // The reference is split into app name and setting name by ObjectNameHelper; the
                // resolver is used without a null check, so one must be on the thread or the
                // entity.
                var value = typeCondition.ValueSetting();
                var appName = ObjectNameHelper.GetAppNameFromRefValue(value);
                var name = ObjectNameHelper.GetObjectNameFromRefValue(value);
                if (cache.ResolveAppSettingValue(appName, name, out string valueToUse, out EntityAttributeDataType attributeDataType))
                {
                    return valueToUse;
                }
            }
            if (!string.IsNullOrEmpty(typeCondition.ValuePath()))
            {
                // ValuePath reads from the right-side entity when there is one and otherwise from
                // the left, so a single-entity evaluation compares two attributes of the same
                // entity.
                return attributeToString(context.AttributeFormatter, context.RightSideEntityData ?? context.EntityData, typeCondition.ValuePath());
            }

            // Reached only when no earlier source applied; with a provider set the literal Value
            // is never used.
            if (context.RightSideProvider != null)
                return context.RightSideProvider(arg: typeCondition);

            return typeCondition.Value();
        }

        /// <summary>
        /// Checks IsDistinct: Path is evaluated as an expression against the right-side entity, and
        /// the entities at the result are resolved from the left entity. Each entity's comparison
        /// value, read through a scratch context whose right side is that entity, is token-replaced
        /// and added to a set. The first repeat returns false; no repeats, or no entities, return
        /// true.
        /// </summary>
        protected static bool distinctDataConditionIsTrue(DataCondition dataCondition, ConditionEvaluatorContext context)
        {

            var parser = ExpressionParser.Parse(expression: dataCondition.Path());
            string pathSide = parser.EvaluateToString(
                context: context.ParsedExpressionContextResolver == null ? DefaultParsedExpressionContextAdapter.Instance() : context.ParsedExpressionContextResolver(),
                entityData: context.RightSideEntityData);

            var entities = context.EntityData.ResolveEntities(pathSide);

            HashSet<string> uniqueSet = new HashSet<string>();

            foreach (var entity in entities)
            {
                ConditionEvaluatorContext evaluationContext = new ConditionEvaluatorContext()
                {
                    AttributeFormatter = context.AttributeFormatter,
                    RightSideEntityData = entity
                };

                EntityAttributeDataType dataType;
                string attributeValue = replaceAttributeTokens(getTypeConditionValue(typeCondition: dataCondition, context: evaluationContext), entity, context, out dataType);

                // Values are compared exactly, so "a" and "A" count as different here regardless
                // of IgnoreCasing.
                if (uniqueSet.Contains(attributeValue))
                    return false;
                else
                    uniqueSet.Add(attributeValue);
            }

            return true;
        }

        /// <summary>
        /// Same distinctness check for a ConfigurationDataCondition, except Path is used directly
        /// as a path rather than evaluated as an expression.
        /// </summary>
        protected static bool distinctConfigurationDataConditionIsTrue(ConfigurationDataCondition configurationDataCondition, ConditionEvaluatorContext context)
        {
            var entities = context.EntityData.ResolveEntities(configurationDataCondition.Path());
            HashSet<string> uniqueSet = new HashSet<string>();

            foreach (var entity in entities)
            {
                ConditionEvaluatorContext evaluationContext = new ConditionEvaluatorContext()
                {
                    AttributeFormatter = context.AttributeFormatter,
                    RightSideEntityData = entity
                };

                EntityAttributeDataType dataType;
                string attributeValue = replaceAttributeTokens(getTypeConditionValue(typeCondition: configurationDataCondition, context: evaluationContext), entity, context, out dataType);

                if (uniqueSet.Contains(attributeValue))
                    return false;
                else
                    uniqueSet.Add(attributeValue);
            }

            return true;
        }

        /// <summary>
        /// True when the attribute at Path formats the same on the left and right entities; a
        /// missing entity on either side, or an empty Path, gives false.
        /// </summary>
        protected static bool matchConditionIsTrue(MatchCondition matchCondition, ConditionEvaluatorContext context)
        {
            string pathTo = matchCondition?.Path();

            if (context?.EntityData == null || context?.RightSideEntityData == null || string.IsNullOrEmpty(pathTo))
                return false;

            EntityAttributeDataType dataType;

            var value = attributeToString(context.AttributeFormatter, context.EntityData, pathTo, out dataType);
            var rightSideValue = attributeToString(context.AttributeFormatter, context.RightSideEntityData, pathTo, out dataType);

            return value == rightSideValue;
        }

        /// <summary>
        /// Counts the tasks of an entity that match the condition and compares the count with
        /// Value. The entity can first be moved to an ancestor, which needs an AncestorResolver,
        /// and then to its hub parent or root per Scope. Tasks are gathered from both its "HubTask"
        /// and "HubTasks" lists.
        /// </summary>
        protected static bool taskStatusConditionIsTrue(TaskStatusCondition taskStatusCondition, ConditionEvaluatorContext context)
        {
            List<EntityData> taskList = new List<EntityData>();
            EntityData entityData = context.EntityData;

            if(!string.IsNullOrEmpty(taskStatusCondition.AncestorInfo()))
            {
                entityData = findAncestorData(entityData, context, taskStatusCondition.AncestorInfo());
            }

            TaskStatusScope taskStatusScope = taskStatusCondition.Scope();
            switch (taskStatusScope)
            {
                case TaskStatusScope.HubParent:
                    entityData = entityData.Entity("HubParent");
                    break;

                case TaskStatusScope.HubRoot:
                    entityData = entityData.Entity("HubRoot");
                    break;
            }

            var innerTasks = entityData.Entities("HubTask");
            foreach (var innerTask in innerTasks) 
            {
                // A HubInstance, when present, fills each task before its State, Name and
                // ParticipantTask are read.
                if (ThreadContext<HubInstance>.Current != null)
                {
                    ThreadContext<HubInstance>.Current.Fill(innerTask);
                }

                string currentTaskState = innerTask.String("State");
                // A null State or TaskDef on the condition matches any task; otherwise the task's
                // State or Name must match exactly.
                if (taskStatusCondition.State() is not null && taskStatusCondition.State() != currentTaskState)
                    continue;

                string currentTaskDef = innerTask.String("Name");
                if (taskStatusCondition.TaskDef() is not null && taskStatusCondition.TaskDef() != currentTaskDef)
                    continue;

                // Tasks shared to this same entity are left out of the count.
                if (innerTask.Entity("ParticipantTask").Integer("SharedToEntityId") == entityData.Id())
                    continue;

                taskList.Add(innerTask);
            }

            var hubTasks = entityData.Entities("HubTasks");
            foreach (var hubTask in hubTasks)
            {
                if (ThreadContext<HubInstance>.Current != null)
                {
                    ThreadContext<HubInstance>.Current.Fill(hubTask);
                }

                string currentTaskState = hubTask.String("State");
                if (taskStatusCondition.State() is not null && taskStatusCondition.State() != currentTaskState)
                    continue;

                string currentTaskDef = hubTask.String("Name");
                if (taskStatusCondition.TaskDef() is not null && taskStatusCondition.TaskDef() != currentTaskDef)
                    continue;

                if (hubTask.Entity("ParticipantTask").IntegerOrDefault("SharedToEntityId", -1L) == entityData.Id())
                    continue;

                taskList.Add(hubTask);
            }

            string value = taskStatusCondition.Value();

            DataConditionType conditionType = taskStatusCondition.ConditionType();

            switch (taskStatusCondition.ConditionType())
            {
                case DataConditionType.EqualTo:
                    // Equality compares the count's text with Value as strings, so "2" matches but
                    // "02" or "2.0" do not, while ordering parses Value as a decimal with
                    // unparsable text counting as zero. HasValue and HasNoValue ignore Value and
                    // test for a non-zero count.
                    return string.Equals(taskList.Count.ToString(), value);
                case DataConditionType.NotEqualTo:
                    return !string.Equals(taskList.Count.ToString(), value);
                case DataConditionType.LessThan:
                case DataConditionType.LessThanOrEqualTo:
                case DataConditionType.GreaterThan:
                case DataConditionType.GreaterThanOrEqualTo:
                    decimal leftDecimal = taskList.Count;
                    decimal.TryParse(value, out decimal  rightDecimal);
                    switch (conditionType)
                    {
                        case DataConditionType.GreaterThan:
                            return leftDecimal > rightDecimal;
                        case DataConditionType.GreaterThanOrEqualTo:
                            return leftDecimal >= rightDecimal;
                        case DataConditionType.LessThan:
                            return leftDecimal < rightDecimal;
                        case DataConditionType.LessThanOrEqualTo:
                            return leftDecimal <= rightDecimal;
                        default:
                            throw new NotImplementedException();
                    }

                case DataConditionType.HasNoValue:
                    return taskList.Count == 0;
                case DataConditionType.HasValue:
                    return taskList.Count != 0;
                default:
                    throw new NotImplementedException($"{conditionType} not implemented");
            }
        }

        /// <summary>
        /// True only if no child holds; it stops at the first true child, and an empty set is true.
        /// </summary>
        protected static bool noneOfConditionIsTrue(NoneOfCondition noneOfCondition, ConditionEvaluatorContext context)
        {

            foreach (Condition condition in noneOfCondition)
            {
                if (conditionIsTrue(condition: condition, context: context))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// True at the first child that holds, leaving later children unevaluated; an empty set is
        /// false.
        /// </summary>
        protected static bool anyOfConditionIsTrue(AnyOfCondition anyOfCondition, ConditionEvaluatorContext context)
        {
            foreach (Condition condition in anyOfCondition)
            {
                if (conditionIsTrue(condition: condition, context: context))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// False at the first child that fails; an empty set is true.
        /// </summary>
        protected static bool allOfConditionIsTrue(AllOfCondition allOfCondition, ConditionEvaluatorContext context)
        {
            foreach (Condition condition in allOfCondition)
            {
                if (!conditionIsTrue(condition: condition, context: context))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// With HavingSegments above zero, the WorkBreakdownItem's ItemKey must have exactly that
        /// many '|'-separated parts; "10|200|A" has three. A missing item or key compares null with
        /// the number and fails, while no segment count, or zero, passes.
        /// </summary>
        protected static bool workBreakdownConditionIsTrue(WorkBreakdownCondition workBreakdownCondition, ConditionEvaluatorContext context)
        {
            bool workBreakdownConditionIsTrue = true;

            int? segments = workBreakdownCondition.HavingSegments();
            if(segments != null && segments.Value > 0)
            {
                workBreakdownConditionIsTrue = workBreakdownConditionIsTrue &&
                    (context.EntityData.Entity("WorkBreakdownItem")?.String("ItemKey")?.Split('|').Length == segments);
            }

            return workBreakdownConditionIsTrue;
        }

        /// <summary>
        /// Compares one segment of a work-breakdown ItemKey with the condition value as Text. The
        /// key is read from the WorkBreakdownItem child when Path is empty, from the context entity
        /// itself when Path is ".", and from the child at Path otherwise. If there is no key the
        /// condition passes.
        /// </summary>
        protected static bool workBreakdownSegmentValueConditionIsTrue(WorkBreakdownSegmentValueCondition workBreakdownSegmentValueCondition, ConditionEvaluatorContext context)
        {
            bool workBreakdownSegmentConditionIsTrue = true;

            string path = workBreakdownSegmentValueCondition.Path();
            EntityData wbsEntity = null;


            string itemKey = null;
            if (string.IsNullOrEmpty(path))
            {
                wbsEntity = context.EntityData.Entity("WorkBreakdownItem");
            }
            else if (path.Equals("."))
            {
                wbsEntity = context.EntityData;
            }
            else
            {
                wbsEntity = context.EntityData.Entity(path);
            }

            if (wbsEntity != null && wbsEntity.HasAttribute("ItemKey", true))
            {
                itemKey = wbsEntity.String("ItemKey");
            }

            if(!string.IsNullOrEmpty(itemKey)) 
            {

                if(ThreadContext<HubInstance>.Current != null)
                {
                    // With a hub on the thread, the segment's label is turned into an ordinal for
                    // the entity's partition; without one ResolvedOrdinal is used as it already
                    // stands.
                    workBreakdownSegmentValueCondition.Segment().Resolve((label) => {
                        return ThreadContext<HubInstance>.Current.GetWorkBreakdownSegmentOrdinalByLabel(wbsEntity.PartitionId(), label);
                    });
                }

                int segmentOrdinal = workBreakdownSegmentValueCondition.Segment().ResolvedOrdinal();
                string segmentValue = WorkBreakdownCodeHelper.GetSegmentValue(itemKey, segmentOrdinal);

                EntityAttributeDataType dataType;
                // The comparison value gets [Attribute(...)] replacement against the right-side
                // entity before the segment is compared as Text with no Precision.
                string conditionValue = replaceAttributeTokens(getTypeConditionValue(workBreakdownSegmentValueCondition, context), context, out dataType);

                return typeConditionIsTrue(segmentValue, conditionValue, workBreakdownSegmentValueCondition.ConditionType(), EntityAttributeDataType.Text, null);
            }



            return workBreakdownSegmentConditionIsTrue;
        }

        /// <summary>
        /// Evaluates Expression against the left entity, with the caller's expression context when
        /// one was given and the default adapter otherwise, then compares the resulting text with
        /// the condition's value as Text.
        /// </summary>
        protected static bool expressionConditionIsTrue(ExpressionCondition expressionCondition, ConditionEvaluatorContext context)
        {
            string value = ExpressionParser.Parse(expression: expressionCondition.Expression())
                .EvaluateToString(
                    context: context.ParsedExpressionContextResolver == null ? DefaultParsedExpressionContextAdapter.Instance() : context.ParsedExpressionContextResolver(), 
                    entityData: context.EntityData);

            string typeConditionValue = getTypeConditionValue(expressionCondition, context);

            return typeConditionIsTrue(
                leftSide: value,
                rightSide: typeConditionValue,
                conditionType: expressionCondition.ConditionType(),
                dataType: EntityAttributeDataType.Text,
                precision: expressionCondition.Precision());
        }

    }
}
