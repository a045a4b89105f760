/*
 * Provides the host-specific hooks of VariableGenerator by delegating to an IRuntimeContext, which
 * supplies entity data, entity definitions, queries, culture strings, calendar settings and the
 * expression context. Total counts, parent and child navigation, and smart strings throw
 * PlatformException, and several other hooks do nothing. Variable sets run a nested generator that
 * writes into this generator's _values. Cost variables are built item by item from
 * "<unit>TotalValue" and "Total" fields on the context's first entity or on entities matched by an
 * expression, and each result is stored under the item's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio;

using alnevan.galnelio.calendar;
using alnevan.galnelio.cost.workbreakdown;
using alnevan.galnelio.currency;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.variable.cost;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.directive.variable
{
    public class HostVariableGenerator : VariableGenerator, IVariableGenerator
    {
        /// <summary>
        /// Most overrides dereference this directly, so a null context fails on first use. Only the
        /// round-currency path uses null-conditional access.
        /// </summary>
        IRuntimeContext _context;


        /// <summary>
        /// Parsed expressions resolve names against the runtime context itself.
        /// </summary>
        protected override IParsedExpressionContextAdapter ExpressionContextAdapter => _context;


        /// <summary>
        /// Sets the base generator's fields. entityData is the current record used by
        /// round-currency and cost-unit-sum evaluation.
        /// </summary>
        public HostVariableGenerator(IRuntimeContext context, EntityData entityData, IEnumerable<Variable> variables)
        {
            _context = context;
            _entityData = entityData;
            _variables = variables;
        }

        /// <summary>
        /// Read from the context on every access, so it reflects the context's current entities
        /// rather than a snapshot.
        /// </summary>
        protected override EntityData[] _entityDatas
        {
            get { return _context.EntityDatas; }
        }

        protected override void fillDefaults(EntityData entityData)
        {
            _context.FillDefaults(entityData);
        }

        protected override ICompiledEntityDef getEntityDef(string entityDefName)
        {
            return _context.GetEntityDef(entityDefName);
        }

        /// <summary>
        /// A total-count request throws before any query runs. A count request is satisfied from
        /// the returned rows. For example, 3 rows set countVariable to the text "3" before the rows
        /// are returned.
        /// </summary>
        protected override EntityData[] runQuery(Query query, string totalCountVariable = null, string countVariable = null)
        {
            if(!String.IsNullOrEmpty(totalCountVariable))
            {
                throw new PlatformException("TotalCountVariable not supported in GALNELIO Entities variables presently");
            }
            var rows = _context.Query(query);
            if (!String.IsNullOrEmpty(countVariable))
            {
                // The count is stored as a new text data variable under the requested name, so
                // later expressions can reference it.
                var countVariableDefinition = new DataVariable().Name(countVariable);
                var countVariableValue = new VariableValue(countVariableDefinition);
                countVariableValue.String(rows.Length.ToString());
                resolveAndSetVariable(countVariableDefinition, countVariableValue);
            }
            return rows;
        }

        /// <summary>
        /// Parent and child navigation are unavailable here. Any variable that needs them fails
        /// with PlatformException.
        /// </summary>
        protected override long[] getParentEntityIds(long entityId)
        {
            throw new PlatformException("GetParentEntityIds not supported in GALNELIO variables presently");
        }

        protected override long[] getChildEntityIds(long entityId)
        {
            throw new PlatformException("GetChildEntityIds not supported in GALNELIO variables presently");
        }

        protected override long[] getChildEntityIds(IEnumerable<long> entityIds)
        {
            throw new PlatformException("GetChildEntityIds not supported in GALNELIO variables presently");
        }

        protected override string culturize(string appName, string token)
        {
            return _context.Culturize(appName, token);
        }

        /// <summary>
        /// Entities are used exactly as the context supplies them. forceFill and dataExplicits have
        /// no effect.
        /// </summary>
        protected override void fill(IEnumerable<EntityData> entityDatas, bool forceFill, params string[] dataExplicits)
        {
            //noop
        }

        /// <summary>
        /// Falls back to a default CalendarConfiguration, so callers never receive null from this
        /// hook.
        /// </summary>
        protected override CalendarConfiguration getCalendarConfiguration(long partitionId)
        {
            return _context.MetadataProvider.ResolveCalendarConfiguration(partitionId) ?? new CalendarConfiguration();
        }

        protected override void createReferenceEvaluationVariable(ReferenceEvaluationVariable referenceEvaluationVariable)
        {            
            // not implemented in GALNELIO       
        }

        /// <summary>
        /// The set is looked up by name in the hub path definition, and the first match wins. An
        /// unknown name adds nothing.
        /// </summary>
        protected override void createVariableSet(VariableSetVariable variableSetVariable)
        {
            VariableSet variableSet = _context.HubPathInfo.Def().VariableSets().FirstOrDefault(vs => vs.Name() == variableSetVariable.Name());
            if (variableSet != null)
            {
                // The nested generator shares the context and current entity and writes into this
                // generator's _values, so the set's variables join the current results.
                new HostVariableGenerator(_context, _entityData, variableSet.Variables()).GenerateInto(_values);
            }
        }

        protected override void createSmartStringVariable(SmartStringVariable smartStringVariable)
        {
            throw new PlatformException("SmartStringVariable not supported in GALNELIO variables presently");
        }

        protected override void createConfigurationVariable(ConfigurationVariable configurationVariable)
        {
            //no specific configurations seen in GALNELIO
        }

        protected override void createCurrencyRateVariable(CurrencyRateVariable currencyRateVariable)
        {
            // not implemented in GALNELIO       
        }

        protected override void createFormattedCurrency(FormattedCurrencyVariable formattedCurrencyVariable)
        {            
            // not implemented in GALNELIO       
        }

        /// <summary>
        /// Nothing is set if the source value does not parse as an invariant decimal. Otherwise the
        /// value is rounded to the chosen currency's precision with the variable's midpoint mode.
        /// For example, 12.345 at precision 2 with away-from-zero rounding becomes 12.35.
        /// </summary>
        protected override void createRoundCurrencyVariable(RoundCurrencyVariable roundCurrencyVariable)
        {
            var d = 0m;
            if(parseVariable(roundCurrencyVariable, ref d, (string s, ref decimal val) => NumberHelper.TryParseDecimalInvariant(s, out val)))
            {
                var currencyType = roundCurrencyVariable.CurrencyType();
                var sourceCurrencyType = roundCurrencyVariable.SourceCurrencyType();
	        	// The entity's CurrencyCode is used only when no converter is available and the
	        	// target type is Currency.
	        	var currencyCode = _entityData?.String("CurrencyCode");
		        // A converter exists only when the context factory's container implements
		        // ICurrencyMetadataProvider. Otherwise the code uses the entity's currency code or
		        // the default definition.
		        var converter = (_context?.ContextFactory?.Container as ICurrencyMetadataProvider)?.CurrencyConverter;
		        var currency = CurrencyDefinition.Default();
		        if (converter != null)
		        {
		            currency = converter.GetCurrency(currencyType, _entityData);
		        }
		        else if (currencyType == CurrencyType.Currency && !string.IsNullOrEmpty(currencyCode))
		        {
		            currency = getCurrencyDefinition(currencyCode);
		        }
		        var precision = currency.Precision();
                var convertValue = RoundVariable.GetMidpointRoundingMode(roundCurrencyVariable.RoundingMode());
                // A rate is looked up only when a source currency type is given and differs from
                // the target, so converting a type to itself never applies a rate.
                var rx = sourceCurrencyType.HasValue && sourceCurrencyType.Value != currencyType
                    ? CurrencyConverter.GetRate(sourceCurrencyType.Value, currencyType, _entityData)
                    : (decimal?)null;
                // A null result from RoundConverted becomes 0 instead of skipping the variable.
                var rounded = rx.HasValue
                    ? CurrencyConverter.RoundConverted(d, rx.Value, precision, convertValue).GetValueOrDefault()
                    : Math.Round(d, precision, convertValue);
                var v = new VariableValue(roundCurrencyVariable);
                // Stored in invariant format, so the decimal separator does not depend on the
                // current culture.
                v.String(rounded.ToStringInvariant());
                resolveAndSetVariable(roundCurrencyVariable, v);
            }
        }

        /// <summary>
        /// Each item of the cost variable is evaluated on its own and stored under that item's
        /// name. Items whose branch finds no source entity set nothing.
        /// </summary>
        protected override void createCost(CostVariable costVariable)
        {
            foreach (var costVarItem in costVariable)
            {
                if (costVarItem is WorkBreakdownItemTotalVariableItem)
                {
                    var workBreakdownItemTotalVar = costVarItem as WorkBreakdownItemTotalVariableItem;

                    // Defaults to the context's first entity. A non-empty Entities expression
                    // replaces it with the first match, which may be null.
                    var workBreakdownItem = _context.EntityDatas.FirstOrDefault();
                    if (!string.IsNullOrEmpty(workBreakdownItemTotalVar.Entities()))
                    {
                        var entityExpression = workBreakdownItemTotalVar.Entities();
                        var expressionParser = ExpressionParser.Parse(entityExpression);

                        var matchedEntities = expressionParser.EvaluateToEntity(_context, workBreakdownItem);
                        workBreakdownItem = matchedEntities.FirstOrDefault();
                    }
                    // A work breakdown item is used as it stands, and any other entity is followed
                    // through its WorkBreakdownItem reference. A null result fails the pattern
                    // match, so no value is stored.
                    if (workBreakdownItem != null && (workBreakdownItem.EntityDef() == "alnevan_WorkBreakdown.Item" ? workBreakdownItem : workBreakdownItem.Entity("WorkBreakdownItem")) is EntityData wbItem)
                    {

                        if (wbItem != null)
                        {
                            var total = 0m;
                            // CostUnits is split on commas without trimming, so any spaces become
                            // part of the field name. For "Labor,Material" with LaborTotalValue
                            // 100 and an empty MaterialTotalValue, the total is 100.
                            foreach (var unit in workBreakdownItemTotalVar.CostUnits().Split(','))
                            {
                                var tv = unit + "TotalValue";
                                if (wbItem.IsDecimal(tv) && !wbItem.IsEmpty(tv))
                                {
                                    total += wbItem.Decimal(tv);
                                }
                            }
                            
                            // The value carries no definition of its own. The cost variable plus
                            // the item name tells resolveAndSetVariable where to store it.
                            var variableValue = new VariableValue(null);
                            variableValue.DataType(EntityAttributeDataType.Currency);
                            variableValue.String(total.ToStringInvariant());
                            resolveAndSetVariable(costVariable, variableValue, workBreakdownItemTotalVar.Name());
                        }
                    }
                }
                else if (costVarItem is ActiveCostUnitNameVariableItem)
                {
                }
                else if (costVarItem is ActiveCostUnitTotalVariableItem)
                {
                    // Needs a first context entity and a non-empty active cost unit name for it.
                    // If either is missing, nothing is stored.
                    var workBreakdownItem = _context.EntityDatas.FirstOrDefault();
                    EntityData[] matchedEntities = null;
                    if (workBreakdownItem != null)
                    {
                        var activeCostUnitTotalVar = costVarItem as ActiveCostUnitTotalVariableItem;

                        var defaultCostUnitName = _context.GetActiveCostUnitName(workBreakdownItem);

                        if (!string.IsNullOrEmpty(activeCostUnitTotalVar.Entities()))
                        {
                            var entityExpression = activeCostUnitTotalVar.Entities();
                            var expressionParser = ExpressionParser.Parse(entityExpression);

                            matchedEntities = expressionParser.EvaluateToEntity(_context, workBreakdownItem);
                        }
                        if (!string.IsNullOrEmpty(defaultCostUnitName))
                        {
                            // If the expression matched entities, their "<unit>TotalValue" fields
                            // are summed, with non-decimal fields counting as 0. For example,
                            // matches of 50 and 25 under unit Labor give 75. If nothing matched or
                            // no expression was given, the context entity's own field is used.
                            if (matchedEntities != null && matchedEntities.Any())
                            {
                                var total = 0m;
                                foreach (var matchedEntity in matchedEntities)
                                {
                                    var tv = matchedEntity.IsDecimal(defaultCostUnitName + "TotalValue") ? matchedEntity.CurrencyOrDefault(defaultCostUnitName + "TotalValue", 0m) : 0m;
                                    total += tv;
                                }
                                
                                var variableValue = new VariableValue(null, total.ToStringInvariant(), EntityAttributeDataType.Currency);
                                resolveAndSetVariable(costVariable, variableValue, activeCostUnitTotalVar.Name());
                            }
                            else
                            {
                                var total = workBreakdownItem.IsDecimal(defaultCostUnitName + "TotalValue") ? workBreakdownItem.CurrencyOrDefault(defaultCostUnitName + "TotalValue", 0m) : 0m;
                                var variableValue = new VariableValue(null, total.ToStringInvariant(), EntityAttributeDataType.Currency);
                                resolveAndSetVariable(costVariable, variableValue, activeCostUnitTotalVar.Name());
                            }
                        }
                    }
                }
                else if (costVarItem is CostUnitSumVariableItem)
                {
                    // Unlike the other branches, this one evaluates Entities against the current
                    // entity and filters the matches with ItemsCondition.
                    var costUnitSumVariable = costVarItem as CostUnitSumVariableItem;
                    var expressionParser = ExpressionParser.Parse(costUnitSumVariable.Entities());
                    
                    var itemsCondition = costUnitSumVariable.ItemsCondition();
                    var matchedEntities = expressionParser.EvaluateToEntity(_context, _entityData, itemsCondition);

                    var totalCost = 0m;
                    // Each match contributes its "Total" currency field. With no matches, "0" is
                    // still stored.
                    if (matchedEntities != null && matchedEntities.Count() > 0)
                    {
                        foreach (var matchedEntity in matchedEntities)
                        {
                            var total = matchedEntity.CurrencyOrDefault("Total", 0m);
                            totalCost += total;
                        }
                    }
                    
                    var variableValue = new VariableValue(null, totalCost.ToStringInvariant(), EntityAttributeDataType.Currency);
                    resolveAndSetVariable(costVariable, variableValue, costUnitSumVariable.Name());
                }
                else if (costVarItem is CostItemTotalVariableItem)
                {
                    // Starts from the work breakdown total described above. A value is stored only
                    // when an Entities expression was given, and it adds cost records for the
                    // matched entities to that total.
                    var costItemTotalVar = costVarItem as CostItemTotalVariableItem;

                    var workBreakdownItem = _context.EntityDatas.FirstOrDefault();
                    EntityData[] matchedEntities = null;
                    if (!string.IsNullOrEmpty(costItemTotalVar.Entities()))
                    {
                        var entityExpression = costItemTotalVar.Entities();
                        var expressionParser = ExpressionParser.Parse(entityExpression);

                        matchedEntities = expressionParser.EvaluateToEntity(_context, workBreakdownItem);
                        workBreakdownItem = matchedEntities.FirstOrDefault();
                    }
                    var total = 0m;
                    if (workBreakdownItem != null && (workBreakdownItem.EntityDef() == "alnevan_WorkBreakdown.Item" ? workBreakdownItem : workBreakdownItem.Entity("WorkBreakdownItem")) is EntityData wbItem)
                    {
                        if (wbItem != null)
                        {
                            foreach (var unit in costItemTotalVar.CostUnits().Split(','))
                            {
                                var tv = unit + "TotalValue";
                                if (wbItem.IsDecimal(tv) && !wbItem.IsEmpty(tv))
                                {
                                    total += wbItem.Decimal(tv);
                                }
                            }
                        }
                    }
                    if (matchedEntities != null)
                    {
                        var contacts = matchedEntities.Select(e => e.Id()).ToList();
                        // Without an active optimizer scope, costs is null and only the work
                        // breakdown total is stored.
                        var costs = VariableDataOptimizerScope.Current?.GetEntities(costItemTotalVar, contacts);
                        var costUnits = costItemTotalVar.CostUnits().Split(',');
                        // Collects each match's active cost unit, removes duplicates and drops
                        // units already listed in CostUnits. For example, CostUnits "Labor" with
                        // active units Labor, Material and Material leaves only Material.
                        var currencyCodes = matchedEntities.Select(e => _context.GetActiveCostUnitName(e)).Where(u => !costUnits.Contains(u)).Distinct().ToList();

                        if (matchedEntities != null)
                        {
                            var _costUnitTotal = 0m;
                            // For every cost record and every remaining unit, "<unit>Total" is
                            // added, with a missing value counting as 0.
                            if (costs != null && costs.Any())
                            {
                                foreach (var cost in costs)
                                {
                                    foreach (var currencyCode in currencyCodes)
                                    {
                                        var tv = cost.GetValueCurrency(currencyCode + "Total", 0m);
                                        _costUnitTotal += tv;
                                    }
                                }
                            }
                            var _totalValue = _costUnitTotal + total;
                            var variableValue = new VariableValue(null, _totalValue.ToStringInvariant(), EntityAttributeDataType.Currency);
                            resolveAndSetVariable(costVariable, variableValue, costItemTotalVar.Name());
                        }
                    }
                }
                else if (costVarItem is WorkBreakdownSegmentValueVariableItem)
                {
                    // Requires at least one context entity, because its partition is read without
                    // a null check.
                    var seg = costVarItem as WorkBreakdownSegmentValueVariableItem;
                    if (seg != null)
                    {
                        var path = seg.Path();
                        var workBreakdownItem = _context.EntityDatas.FirstOrDefault();
                        var partId = workBreakdownItem.PartitionId();

                        // A segment label resolves to its ordinal through the hub for this partition.
                        seg.Segment().Resolve(label => ThreadContext<HubInstance>.Current.GetWorkBreakdownSegmentOrdinalByLabel(partId, label));
                        var ordinal = seg.Segment().ResolvedOrdinal();

                        // Without a WorkBreakdownItem reference, no value is stored.
                        var wbi = workBreakdownItem.Entity("WorkBreakdownItem");
                        if (wbi != null)
                        {
                            var itemKey = wbi.String("ItemKey");
                            // Takes the segment at the resolved ordinal from the item key and
                            // stores it as text.
                            var value = WorkBreakdownCodeHelper.GetSegmentValue(itemKey, ordinal);
                            var variableValue = new VariableValue(null, value, EntityAttributeDataType.Text);
                            resolveAndSetVariable(costVariable, variableValue, seg.Name());
                        }
                    }
                }
            }
        }
    }
}
