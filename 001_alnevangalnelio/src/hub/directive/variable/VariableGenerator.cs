/*
 * Evaluates a list of variable definitions against a current entity and stores each result as a
 * VariableValue. The result goes either into a caller-supplied dictionary or onto a matching value
 * held by the thread's VariableContext. GenerateInto walks the definitions in order, skips any
 * whose condition is false, and hands each to a type-specific create method. Those methods parse
 * expressions, query or traverse entities, or do arithmetic, date, string, set and sequence work,
 * and most finish through resolveAndSetVariable. Shared state is the _values dictionary assigned
 * at the start of GenerateInto, the primary entity, and a lazily built condition evaluator.
 * Subclasses supply data access, querying, localisation, calendars and several variable kinds
 * through the abstract members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using alnevan.galnelio.calendar;
using alnevan.galnelio.collection;
using alnevan.galnelio.currency;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.hub.directive.variable;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.kpi.domain.admin.calendar;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;
using CalendarConfiguration = alnevan.galnelio.calendar.CalendarConfiguration;
using CalendarRuleConfiguration = alnevan.galnelio.calendar.CalendarRuleConfiguration;
using DateTime = System.DateTime;

namespace alnevan.galnelio.hub.directive.variable
{

    /// <summary>
    /// Holds no target for results until GenerateInto assigns _values, and the create methods
    /// depend on that assignment having happened first.
    /// </summary>
    public abstract class VariableGenerator
    {
        /// <summary>
        /// Name under which the thread's VariableContext is asked for the dictionary when a
        /// DictionaryVariable uses the Current entity source.
        /// </summary>
        private const string CURRENTDICTIONARYINTERNAL = "CurrentDictionaryInternal";

        /// <summary>
        /// Parser shape used by parseVariable and parseMath: it returns whether valueString parsed
        /// and writes the parsed result through the ref argument, and callers only use that value
        /// when it returns true.
        /// </summary>
        protected delegate bool Parse<T>(string valueString, ref T value);

        /// <summary>
        /// Target for results, keyed by variable name; assigned by GenerateInto and written by
        /// resolveAndSetVariable and resolveOrCreateVariable.
        /// </summary>
        protected Dictionary<string, VariableValue> _values;
        /// <summary>
        /// The entity most expressions are evaluated against; it is also the source of partition,
        /// app name and currency for several results.
        /// </summary>
        protected EntityData _entityData;
        /// <summary>
        /// Definitions that GenerateInto processes in enumeration order.
        /// </summary>
        protected IEnumerable<Variable> _variables;
        /// <summary>
        /// Cache for getConditionEvaluator, built over _entityData on first use.
        /// </summary>
        protected ConditionEvaluator _conditionEvaluator;

        /// <summary>
        /// Shared zero-length result for set operations that produce no entities, so those cases
        /// store an empty array rather than null.
        /// </summary>
        private static EntityData[] _emptyEntityDataArray = new EntityData[0];

        /// <summary>
        /// Entities supplied by the subclass; createEntities, createText, createRichText and
        /// createSystemParticipantsVariable start from the first of them, while most other methods
        /// use _entityData.
        /// </summary>
        protected abstract EntityData[] _entityDatas { get; }
        /// <summary>
        /// Loads data for the given entities; callers pass the attribute paths they are about to
        /// read, such as condition paths or a join path, so in-memory evaluation sees those values.
        /// </summary>
        protected abstract void fill(IEnumerable<EntityData> entityDatas, bool forceFill, params string[] dataExplicits);
        /// <summary>
        /// Populates a freshly created entity with default values; createData calls it for the New
        /// entity source before evaluating the value expression against that entity.
        /// </summary>
        protected abstract void fillDefaults(EntityData entityData);
        /// <summary>
        /// Looks up a compiled entity definition by name; used for the AutoManage options of
        /// queries and to find the attribute type to sort on.
        /// </summary>
        protected abstract ICompiledEntityDef getEntityDef(string entityDefName);
        /// <summary>
        /// Executes a built query; the optional names are passed through from EntitiesVariable's
        /// TotalCountVariable and CountVariable.
        /// </summary>
        protected abstract EntityData[] runQuery(Query query, string totalCountVariable = null, string countVariable = null);
        /// <summary>
        /// Localises a token for an app; Text, RichText, Replace inputs and the Join delimiter pass
        /// through it.
        /// </summary>
        protected abstract string culturize(string appName, string token);

        /// <summary>
        /// Context adapter handed to every expression evaluation in this class; it is null unless a
        /// subclass overrides it.
        /// </summary>
        protected virtual IParsedExpressionContextAdapter ExpressionContextAdapter
        {
            get { return null; }
        }

        /// <summary>
        /// variableName, when given, replaces the definition's name as the key. For Resolve scope
        /// with an existing context value under that key, the non-null Entities,
        /// EntityDataMetadatas and String of the new value are copied onto that existing object and
        /// _values is not touched. Otherwise, and for every other scope, the new value is stored in
        /// _values, replacing any entry of the same name.
        /// </summary>
        protected virtual void resolveAndSetVariable(Variable variable, VariableValue variableValue, string variableName = null)
        {
            var name = variable.Name();
            if(variableName != null)
            {
                name = variableName;
            }

            switch(variable.VariableScope())
            {
                case VariableScope.Resolve:
                    {
                        // Updating the context's object in place means every holder of that object
                        // sees the new parts; on this branch only these three parts are carried
                        // over from variableValue.
                        var value = ThreadContext<VariableContext>.Current.Resolve(name);
                        if(value != null)
                        {
                            if(variableValue.Entities() != null)
                            {
                                value.Entities(variableValue.Entities());
                            }
                            if(variableValue.EntityDataMetadatas() != null)
                            {
                                value.EntityDataMetadatas(variableValue.EntityDataMetadatas());
                            }
                            if(variableValue.String() != null)
                            {
                                value.String(variableValue.String());
                            }
                        }
                        else
                        {
                            _values[name] = variableValue;
                        }
                    }
                    break;
                default:
                    _values[name] = variableValue;
                    break;
            }
        }

        /// <summary>
        /// Looks in _values first; only Resolve-scoped variables fall back to the thread's
        /// VariableContext, so other scopes return null when the name is absent from _values. An
        /// empty name argument means the definition's own name.
        /// </summary>
        protected virtual VariableValue resolveVariable(Variable variable, string name = null)
        {
            if(string.IsNullOrEmpty(name))
            {
                name = variable.Name();
            }
            VariableValue vv;
            _values.TryGetValue(name, out vv);
            if(vv == null && (variable.VariableScope() == VariableScope.Resolve))
            {
                vv = ThreadContext<VariableContext>.Current.Resolve(name);
            }

            return vv;
        }

        /// <summary>
        /// Returns the existing value or creates and registers an empty one in _values;
        /// createEntities uses it so append mode can merge with a previous value. For Resolve scope
        /// the context's own object may come back, and setting Entities on it changes the context
        /// value directly.
        /// </summary>
        protected virtual VariableValue resolveOrCreateVariable(Variable variable, string name = null)
        {
            if(string.IsNullOrEmpty(name))
            {
                name = variable.Name();
            }
            var variableValue = resolveVariable(variable, name);
            if(variableValue == null)
            {
                variableValue = new VariableValue(variable);
                _values[name] = variableValue;
            }
            return variableValue;
        }

        /// <summary>
        /// Builds the evaluator once and reuses it for every later condition check, so it stays
        /// bound to whatever _entityData held at the first call.
        /// </summary>
        protected ConditionEvaluator getConditionEvaluator()
        {
            if(_conditionEvaluator == null)
            {
                _conditionEvaluator = new ConditionEvaluator(_entityData);
            }
            return _conditionEvaluator;
        }

        /// <summary>
        /// Only a composite expression produces a value; any other parse result leaves the variable
        /// unset. Each path or variable part is evaluated, optionally defaulted to "0", and its
        /// token is textually replaced in the original body. The finished equation string is then
        /// evaluated by the chosen engine and stored as a number string.
        /// </summary>
        protected virtual void createFormulaVariable(FormulaVariable formulaVariable)
        {
            var expression = ExpressionParser.Parse(formulaVariable.Expression().Body(), new AttributeFormatter(true));
            if(expression != null && expression.Type == ParsedExpressionType.Composite)
            {
                var equation = formulaVariable.Expression()?.Body();
                var engineType = formulaVariable.Expression()?.Engine() ?? ExpressionEngineType.Default;
                foreach(var part in expression.Parts)
                {
                    string partResult = null;
                    switch(part.Type)
                    {
                        case ParsedExpressionType.Path:
                        case ParsedExpressionType.PathVariable:
                        case ParsedExpressionType.Variable:
                            // Parts of any other type leave partResult null, so their text stays
                            // in the equation as written.
                            partResult = part.EvaluateToString(ExpressionContextAdapter, _entityData);
                            // for backwards-compat,
                            // if it's not defined assume 0
                            partResult = evaluateFormulaArgumentDefault(formulaVariable, partResult);
                            break;
                    }
                    if(!string.IsNullOrEmpty(partResult))
                    {
                        // we need to convert partResults back to number represented strings with decimal points
                        // Note: With scientific notation large decimal numbers can have a very different representation so we cannot parse the expressions
                        // Note: This code path targets math using scientific notation and should not be used with values intended for the default evaluator
                        if(engineType != ExpressionEngineType.Scientific)
                        {
                            if (!partResult.Contains("."))
                            {
                                // Example: a token whose value is "3" is replaced by "3.0", while
                                // a value that already contains a point, such as "2.5", is
                                // inserted as is.
                                partResult = partResult.TrimEnd() + ".0";
                            }
                        }

                        // String.Replace swaps every occurrence, so a token repeated in the body
                        // is substituted when its first part is handled, and later parts with the
                        // same token find nothing left to replace.
                        equation = equation.Replace(part.Token, partResult);
                    }
                }

                var result = ExpressionEvaluator.Evaluate(equation, engineType);

                var formulaVariableValue = new VariableValue(formulaVariable);
                formulaVariableValue.String(NumberHelper.ToStringInvariant(result));

                resolveAndSetVariable(formulaVariable, formulaVariableValue);
            }
        }

        /// <summary>
        /// Evaluates With, Value and RegEx against the current entity; With and Value are localised
        /// first, but the pattern is not. If ReplaceWithEmptyString is true, every match is
        /// removed; otherwise a non-empty With replaces every match, and an empty With leaves Value
        /// unchanged. Example: Value "A-12-B", RegEx "\d+" and With "#" give "A-#-B"; with With
        /// empty and the flag unset the result is "A-12-B".
        /// </summary>
        private void createReplaceVariable(ReplaceVariable replaceVariable)
        {
            var entityData = _entityData;
            var appName = ObjectNameHelper.GetAppNameFromRefValue(_entityData.EntityDef());

            var withResult = ExpressionParser.Parse(replaceVariable.With()).EvaluateToString(ExpressionContextAdapter, entityData);
            withResult = culturize(appName, withResult);
            
            var valueResult = ExpressionParser.Parse(replaceVariable.Value()).EvaluateToString(ExpressionContextAdapter, entityData);
            valueResult = culturize(appName, valueResult);
            
            var regExResult = ExpressionParser.Parse(replaceVariable.RegEx()).EvaluateToString(ExpressionContextAdapter, entityData);
            var replaceWithEmptyStringResult = replaceVariable.ReplaceWithEmptyString() ?? false;

            try {
                // Matching against an empty string only compiles the pattern, so an invalid
                // pattern surfaces as PlatformException "Invalid RegEx" before any replacement is
                // attempted.
                Regex.Match("", regExResult);
            }
            catch(ArgumentException e) {
                throw new PlatformException("Invalid RegEx", e.Message);
            }

            var replaceVariableValue = new VariableValue(replaceVariable);
            var result = valueResult;
            if(replaceWithEmptyStringResult)
            {
                result = Regex.Replace(valueResult, regExResult, string.Empty);
            }
            else if(!string.IsNullOrEmpty(withResult))
            {
                result = Regex.Replace(valueResult, regExResult, withResult);
            }
            
            replaceVariableValue.String(result);
            
            resolveAndSetVariable(replaceVariable, replaceVariableValue);
        }
        
        /// <summary>
        /// Picks an entity (the current one, or the first entity of a named variable), optionally
        /// narrows it by Path, evaluates Value against it and applies one string operation. Nothing
        /// is stored when Operation is null, when the operation's own settings (Split, Remove,
        /// Substring, Replace) are null, or when the type matches no case. Without an entity, Value
        /// is "" and operation arguments are not evaluated: numbers stay 0, Split's delimiter and
        /// index stay null, and Replace uses its OldValue and NewValue text literally.
        /// </summary>
        private void createStringVariable(StringVariable stringVariable)
        {
            if (stringVariable.Operation()==null) {
                return;
            }
            
            var operationType = stringVariable.Operation().Type();
            var entityData = _entityData;
           
            if (stringVariable.Entity()!=null && stringVariable.Entity() != null) 
            {
                switch (stringVariable.Entity().Source()) 
                {
                    // The New source keeps the current entity here; unlike createData, no new
                    // entity is built.
                    case DataVariableEntitySource.New:
                        break;
                    
                    case DataVariableEntitySource.Current:
                        entityData = _entityData;
                        break;
                    
                    case DataVariableEntitySource.Variable:
                        // An empty variable name keeps the current entity; a name that resolves to
                        // no entities clears it, which disables evaluation further down.
                        string variableName = stringVariable.Entity()?.Variable();
                        if (!string.IsNullOrEmpty(variableName)) 
                        {
                            var resolveToEntity = ThreadContext<VariableContext>.Current.ResolveToEntity(variableName);
                            if (resolveToEntity!=null && resolveToEntity.Length>0) 
                            {
                                entityData = resolveToEntity[0];
                            } 
                            else 
                            {
                                entityData = null;
                            }
                        }
                        break;
                }
            }
            
            if (!string.IsNullOrEmpty(stringVariable.Path()) && entityData!=null) 
            {
                // Path narrowing takes the first resolved entity; if the path yields nothing, the
                // previously chosen entity is kept.
                var resolveEntities = entityData.ResolveEntities(stringVariable.Path());
                if (resolveEntities != null && resolveEntities.Any()) 
                {
                    entityData = resolveEntities.FirstOrDefault();
                }
            }
       
            var stringVariableValue = new VariableValue(stringVariable);
            var value = String.Empty;
            
            if (!string.IsNullOrEmpty(stringVariable.Value())) 
            {
                var result = "";
                if(entityData!=null)
                {
                    result = ExpressionParser.Parse(stringVariable.Value()).EvaluateToString(ExpressionContextAdapter, entityData);
                }
                value = result;
            }

            switch (operationType) 
            {
                case StringOperationType.Length:
                    // Example: "hello" gives "5".
                    var stringLength = value.Length;
                    stringVariableValue.String(NumberHelper.ToStringInvariant(stringLength));

                    resolveAndSetVariable(stringVariable, stringVariableValue);
                    break;
                
                case StringOperationType.Split:
                    var split = stringVariable.Operation().Split();
                    if (split == null) 
                    {
                        break;
                    }
              
                    // Delimiter, RemoveEmptyEntries and Index are themselves expressions evaluated
                    // against the entity; empty entries are removed only when RemoveEmptyEntries
                    // evaluates to text that bool.TryParse reads as true, such as "True".
                    var splitDelimiter = split.Delimiter();
                    string delimiter = null;
                    if (entityData != null) 
                    {
                        delimiter = ExpressionParser.Parse(splitDelimiter).EvaluateToString(ExpressionContextAdapter, entityData);
                    }

                    var removeEmptyEntries = split.RemoveEmptyEntries();
                    var stringSplitOptions = StringSplitOptions.None;
                    bool result;
                    if (entityData != null && bool.TryParse(ExpressionParser.Parse(removeEmptyEntries).EvaluateToString(ExpressionContextAdapter, entityData), out result)) 
                    {
                        if (result) 
                        {
                            stringSplitOptions = StringSplitOptions.RemoveEmptyEntries;
                        }
                    }
                    // Example: "a,b,,c" split on "," gives four parts including an empty one, or
                    // the three parts "a", "b" and "c" when empty entries are removed.
                    var splitParts = value.Split(new[] { delimiter }, stringSplitOptions);
                    
                    var splitValue = string.Empty;
                    var splitIndex = split.Index();
                    string splitIndexInt = null;
                    if (entityData != null) 
                    {
                        splitIndexInt = ExpressionParser.Parse(splitIndex).EvaluateToString(ExpressionContextAdapter, entityData);
                    }

                    var found = false;
                    var index = 0;
                    // "First" and "Last" pick an end, "Count" stores the number of parts instead
                    // of a part, and a number picks that position. Any other text fails
                    // int.TryParse, so found stays false and the result is "". With no entity data
                    // the index is null and the first part is used. Example with parts "a", "b",
                    // "c": "Last" gives "c", "Count" gives "3", and "1" gives "b".
                    if (splitIndexInt != null) 
                    {
                       
                        if (splitIndexInt.Equals("First")) 
                        {
                            index = 0;
                            found = true;
                        } 
                        else if (splitIndexInt.Equals("Last")) 
                        {
                            index = splitParts.Count() - 1;
                            found = true;
                        } 
                        else if (splitIndexInt.Equals("Count")) 
                        {
                            found = false;
                            splitValue = splitParts.Count().ToString();
                        } 
                        else if (int.TryParse(splitIndexInt, out index)) 
                        {
                            found = true;
                        }
                    } 
                    else 
                    {
                        index = 0;
                        found = true;
                    }

                    // A negative or too-large index yields "" rather than throwing. With "Last" on
                    // an empty result, index is -1, and that is caught by the lower bound
                    // check.
                    if (found && index >= 0 && index < splitParts.Count()) 
                    {
                        splitValue = splitParts[index];
                    }
                    
                    stringVariableValue.String(splitValue);

                    resolveAndSetVariable(stringVariable, stringVariableValue);
                    break;
                
                case StringOperationType.Remove:
                    var removeSubstring = stringVariable.Operation().Remove();
                    if (removeSubstring == null) 
                    {
                        break;
                    }
                    var removeSubSubstringStarIndex = removeSubstring.StartIndex();
                    var removeSubstringLength = removeSubstring.Length();

                    var removeStartIndex = 0L;
                    var removeLength = 0L;
                    if (entityData != null) 
                    {
                        removeStartIndex = ExpressionParser.Parse(removeSubSubstringStarIndex).EvaluateToLong(ExpressionContextAdapter, entityData);
                        removeLength = ExpressionParser.Parse(removeSubstringLength).EvaluateToLong(ExpressionContextAdapter, entityData);
                    }
                     
                    // A positive length removes that many characters from the start index, and
                    // zero or a negative length removes everything from the start index on.
                    // Example: "abcdef" with start 2 and length 3 gives "abf", and with length 0
                    // gives "ab". Without entity data both arguments are 0, so the result is
                    // empty. The start index must lie within the string, otherwise String.Remove
                    // throws.
                    var removeValue = removeLength > 0 ? value.Remove((int)removeStartIndex, (int)removeLength) : value.Remove((int)removeStartIndex); 
                    stringVariableValue.String(removeValue);
                                
                    resolveAndSetVariable(stringVariable, stringVariableValue);
                    break;
                
                case StringOperationType.Substring:
                    var substring = stringVariable.Operation().Substring();
                    if (substring == null) 
                    {
                        break;
                    }
                    var substringStarIndex = substring.StartIndex();
                    var substringLength = substring.Length();

                    var startIndex = 0L;
                    var length = 0L;
                    if (entityData != null) 
                    {
                        startIndex = ExpressionParser.Parse(substringStarIndex).EvaluateToLong(ExpressionContextAdapter, entityData);
                        length = ExpressionParser.Parse(substringLength).EvaluateToLong(ExpressionContextAdapter, entityData);
                    }
                     
                    // A positive length is capped at the characters left after the start index,
                    // and zero or a negative length takes the rest. Example: "abcdef" with start 2
                    // and length 10 takes min(10, 4) = 4 characters, giving "cdef"; with length 0
                    // it also gives "cdef".
                    var substringValue = length > 0 ? value.Substring((int)startIndex, Math.Min((int)length, (value.Length - (int)startIndex))) : value.Substring((int)startIndex); 
                    stringVariableValue.String(substringValue);
                                
                    resolveAndSetVariable(stringVariable, stringVariableValue);
                   
                    break;

                case StringOperationType.Replace:
                    var replace = stringVariable.Operation().Replace();
                    if (replace == null) 
                    {
                        break;
                    }
                    var oldValue = replace.OldValue();
                    var newValue = replace.NewValue();

                    if (entityData != null) 
                    {
                        oldValue = ExpressionParser.Parse(replace.OldValue()).EvaluateToString(ExpressionContextAdapter, entityData);
                        newValue = ExpressionParser.Parse(replace.NewValue()).EvaluateToString(ExpressionContextAdapter, entityData);
                    }
     
                    // String.Replace compares ordinally and replaces every occurrence of oldValue.
                    var replaceValue = value.Replace(oldValue, newValue); 
                    stringVariableValue.String(replaceValue);
                                
                    resolveAndSetVariable(stringVariable, stringVariableValue);
                    break;

                case StringOperationType.Trim:
                    var trimValue = value.Trim();
                    stringVariableValue.String(trimValue);
                    
                    resolveAndSetVariable(stringVariable, stringVariableValue);
                    break;
                
                case StringOperationType.ToUpper:
                    // Invariant casing keeps the result independent of the thread culture.
                    var toUpperValue = value.ToUpperInvariant();
                    stringVariableValue.String(toUpperValue);

                    resolveAndSetVariable(stringVariable, stringVariableValue);
                    break;
                
                case StringOperationType.ToLower:
                    var toLowerValue = value.ToLowerInvariant();
                    stringVariableValue.String(toLowerValue);

                    resolveAndSetVariable(stringVariable, stringVariableValue);
                    break;
            }
        }
      
        /// <summary>
        /// The entity source decides where the data comes from. New builds a blank entity of the
        /// given definition in the current partition and fills its defaults. Variable takes the
        /// first entity of a named variable, or null if that variable has none. Dictionary reads a
        /// value from a named dictionary, and any other source keeps the current entity. If this
        /// gives no text, Value is evaluated against the chosen entity, and an empty result falls
        /// back to Default, which may itself be null.
        /// </summary>
        private void createData(DataVariable dataVariable)
        {
            var result = new VariableValue(dataVariable);
            var entityData = _entityData;
            string str = "";
            if (dataVariable.Entity()!=null && dataVariable.Entity() != null) 
            {
                var source = dataVariable.Entity().Source();
                switch (source) {
                    case DataVariableEntitySource.New:
                        entityData = new EntityData(dataVariable.Entity()?.EntityDef());
                        entityData.PartitionId(_entityData.PartitionId());
                        fillDefaults(entityData);
                        break;

                    case DataVariableEntitySource.Variable:
                        string variableName = dataVariable.Entity().Variable();
                        if (!string.IsNullOrEmpty(variableName)) {
                            var resolveToEntity = ThreadContext<VariableContext>.Current.ResolveToEntity(variableName);
                            if (resolveToEntity!=null && resolveToEntity.Length>0) {
                                entityData = resolveToEntity[0];
                                
                            } else {
                                entityData = null;
                            }
                        }
                        break;

                    case DataVariableEntitySource.Dictionary:
                        string dictionaryName = dataVariable.Entity().Variable();
                        if (!string.IsNullOrEmpty(dictionaryName)) 
                        {
                            var resolveToDictionary = ThreadContext<VariableContext>.Current.ResolveToDictionary(dictionaryName);
                            if (resolveToDictionary != null)
                            {
                                var values = resolveToDictionary.GetItemValues();
                                // The key is Value lower-cased with one pair of surrounding braces
                                // removed, so Value "{Status}" looks up "status". A missing key
                                // uses Default when one is set and otherwise throws, and a missing
                                // dictionary always throws; an empty dictionary name skips the
                                // lookup.
                                string val = dataVariable.Value().ToLower();
                                if (val.StartsWith("{") && val.EndsWith("}"))
                                {
                                    val = val.Substring(1, val.Length - 2);
                                }

                                if (values.ContainsKey(val))
                                {
                                    str = values[val].GetStringValue();
                                }
                                else if (dataVariable.Default() != null)
                                {
                                    str = dataVariable.Default();
                                }
                                else
                                {
                                    throw new PlatformException("No key found with name: '" + dataVariable.Value() + "'");
                                }
                            }
                            else
                            {
                                throw new PlatformException("No dictionary found with name: '" + dataVariable.Entity().Variable() + "'");
                            }
                        }
                        break;
                }
            }
       
            // This also runs after a dictionary hit whose value is empty, in which case Value is
            // evaluated as an expression against the current entity.
            if (string.IsNullOrEmpty(str))
            {
                var value = "";
                if (entityData != null)
                {
                    value = ExpressionParser.Parse(dataVariable.Value(), new AttributeFormatter(true)).EvaluateToString(ExpressionContextAdapter, entityData);
                }

                str = string.IsNullOrEmpty(value) ? dataVariable.Default() : value; 
            }
            result.String(str);
            
            resolveAndSetVariable(dataVariable, result);
        }

        /// <summary>
        /// Returns null when no entity source is given, when the named variable holds no entities,
        /// or for a source with no case here; New gives an empty array. For the Variable source, a
        /// Path that is a single expression names a variable whose string is the path, and any
        /// other Path is used literally. The path is resolved from every entity and the results are
        /// flattened in order. Where filters Variable results and Current results reached through a
        /// path, but not the lone current entity returned when Path is empty.
        /// </summary>
        private EntityData[] resolveDataVariableEntities(EntitiesVariable entitiesVariable, DataVariableEntity dataVariableEntity, EntityData entityData)
        {
            EntityData[] source = null;

            if(dataVariableEntity != null)
            {
                dataVariableEntity.Source();
                var variableEntitySource = dataVariableEntity.Source();
                switch(variableEntitySource)
                {
                    case DataVariableEntitySource.New:
                        source = new EntityData[0];
                        break;

                    case DataVariableEntitySource.Variable:
                        string variableName = dataVariableEntity.Variable();
                        if(!string.IsNullOrEmpty(variableName))
                        {
                            var variableValue = ThreadContext<VariableContext>.Current.ResolveToEntity(variableName);
                            if(variableValue != null && variableValue.Any())
                            {
                                if(string.IsNullOrEmpty(entitiesVariable.Path()))
                                {
                                    source = variableValue;
                                }
                                else
                                {
                                    string path;
                                    if(ExpressionParser.IsSingleExpression(entitiesVariable.Path()))
                                    {
                                        var pathName = ExpressionParser.Parse(entitiesVariable.Path()).PathVariable;
                                        path = ThreadContext<VariableContext>.Current.ResolveToString(pathName);
                                    }
                                    else
                                    {
                                        path = entitiesVariable.Path();
                                    }
                                    source = variableValue.SelectMany(ed => ed.ResolveEntities(path)).ToArray();
                                }
                                source = applyWhere(entitiesVariable, source);
                            }
                        }
                        break;

                    case DataVariableEntitySource.Current:
                        if(!string.IsNullOrEmpty(entitiesVariable.Path()))
                        {
                            source = entityData.ResolveEntities(entitiesVariable.Path()).ToArray();
                            source = applyWhere(entitiesVariable, source);
                        }
                        else
                        {
                            source = new[] { entityData };
                        }
                        break;
                }
            }

            return source;
        }

        /// <summary>
        /// The Path expression is evaluated against _entityData, but the resulting path is resolved
        /// from the entityData argument, which is the first of _entityDatas when createEntities
        /// calls; Where then narrows the result.
        /// </summary>
        private EntityData[] resolvePathEntities(EntitiesVariable entitiesVariable, EntityData entityData)
        {
            var path = ExpressionParser.Parse(entitiesVariable.Path()).EvaluateToString(ExpressionContextAdapter, _entityData);
            var result = entityData.ResolveEntities(path).ToArray();
            result = applyWhere(entitiesVariable, result);

            return result;
        }

        /// <summary>
        /// Filters entities in memory. The Where definition is cloned because prepareCondition
        /// writes evaluated values into the condition, which would otherwise alter the stored
        /// definition. Every attribute path the condition reads is loaded with a forced fill, then
        /// each entity is tested with its own evaluator, and matches keep their input order. Null
        /// or empty input, or a variable without Where, is returned as is.
        /// </summary>
        private EntityData[] applyWhere(EntitiesVariable entitiesVariable, EntityData[] entities)
        {
            if(entities != null && entities.Length > 0 && entitiesVariable.Where() != null)
            {
                var condition = ConditionFactory.CreateCondition(entitiesVariable.Where().Properties.Clone());
                prepareCondition(condition);
                var explicits = new HashSet<string>();
                DataCondition.GetAllPaths(condition, explicits);
                fill(entities, true, explicits.ToArray());
                var matchingEntities = new List<EntityData>();
                foreach(var entity in entities)
                {
                    var conditionEvaluator = new ConditionEvaluator(entity);
                    if(conditionEvaluator.Evaluate(condition))
                    {
                        matchingEntities.Add(entity);
                    }
                }
                entities = matchingEntities.ToArray();
            }

            return entities;
        }
        /// <summary>
        /// Builds the query that createEntities falls back to. Without a Query definition it
        /// queries EntityDef and, when that definition's AutoManage option is true, adds a
        /// QueryLift on AutoLiftEntityDef or on the same EntityDef. With a Query definition it
        /// evaluates the EntityDef expression and replaces each value parameter that is a single
        /// expression with its evaluated text. Partition, an EntityId parameter, a default name,
        /// the Where condition and an optional single-id range are added afterwards.
        /// </summary>
        private EntityData[] resolveQueryEntities(EntitiesVariable entitiesVariable, EntityData entityData)
        {
            Query query;
            if(entitiesVariable.Query() == null)
            {
                query = new Query().EntityDef(entitiesVariable.EntityDef());

                var entityDef = getEntityDef(entitiesVariable.EntityDef());
                if(entityDef.Options.GetBoolean("AutoManage") == true)
                {
                    var liftenitydef = entityDef.Options.GetString("AutoLiftEntityDef");
                    if(string.IsNullOrEmpty(liftenitydef))
                    {
                        liftenitydef = entitiesVariable.EntityDef();
                    }

                    var queryLift = new QueryLift();
                    queryLift.EntityDef(liftenitydef);
                    query.Lift(queryLift);
                }
            }
            else
            {
                var entityDef = ExpressionParser.Parse(entitiesVariable.Query().EntityDef()).EvaluateToString(ExpressionContextAdapter, _entityData);
                query = new Query(entitiesVariable.Query().Properties.Clone())
                        .EntityDef(entityDef);

                if(query.Parameters() != null && query.Parameters().Any())
                {
                    var parameters = query.Parameters()
                                          .Where(p => p is ValueParameter && ExpressionParser.IsSingleExpression((p as ValueParameter).Value()))
                                          .Cast<ValueParameter>();
                    foreach(var parameter in parameters)
                    {
                        var value = ExpressionParser.Parse(parameter.Value()).EvaluateToString(ExpressionContextAdapter, _entityData);
                        parameter.Value(value);
                    }
                }
            }

            resolveInvolve(query, entitiesVariable);

            var partition = resolvePartition(entityData, entitiesVariable);
            query.Partition().Scope(partition.Scope()).Id(partition.Id());

            // If entityData isn't in the TC, then this variable has no relation to an entity, so don't bother injecting an EntityId Param
            if(entityData!=null) 
            {
                // An EntityId parameter already on the query takes precedence; the injected value
                // is the current entity's id as text.
                if (query.Parameter<ValueParameter>("EntityId") == null) {
                    query.Parameter(new ValueParameter().Name("EntityId").Value(entityData.Id().ToString()));
                }
            }
            
            if (string.IsNullOrEmpty(query.Name())) {
                query.Name(entitiesVariable.Name());
            }

            resolveWhere(query, entitiesVariable);

            long entityId;
            // A parsable Id narrows the query to that one entity and widens the partition scope to
            // Any, overriding the scope set above; an unparsable Id leaves the query unchanged.
            if(!string.IsNullOrEmpty(entitiesVariable.Id()) && resolveId(entityData, entitiesVariable, out entityId))
            {
                query.Partition().Scope(PartitionScope.Any);
                query.EntityRange(new long[] { entityId });
            }

            return runQuery(query, entitiesVariable.TotalCountVariable(), entitiesVariable.CountVariable());
        }

        /// <summary>
        /// Loads a known set of ids, parents or children, of the variable's EntityDef within the
        /// resolved partition, and applies the involve and Where settings. The query is marked
        /// DataScopeProcessed, and TotalCountVariable and CountVariable are not passed to runQuery
        /// here.
        /// </summary>
        private EntityData[] resolveEntities(EntityData entityData, EntitiesVariable entitiesVariable, long[] entityIds)
        {
            var partition = resolvePartition(entityData, entitiesVariable);
            var query = new Query().EntityDef(entitiesVariable.EntityDef())
                                   .Partition(partition)
                                   .EntityRange(entityIds)
                                   .DataScopeProcessed(true);

            resolveInvolve(query, entitiesVariable);
            resolveWhere(query, entitiesVariable);
            return runQuery(query);
        }

        /// <summary>
        /// Copies the variable's InvolveDisabled only when the query has no value of its own, so a
        /// setting inside a Query definition wins.
        /// </summary>
        private void resolveInvolve(Query query, EntitiesVariable entitiesVariable)
        {
            if(!query.InvolveDisabled().HasValue)
            {
                query.InvolveDisabled(entitiesVariable.InvolveDisabled());
            }
        }

        /// <summary>
        /// Same cloning and preparation as applyWhere, but the condition is handed to the query
        /// instead of being evaluated locally.
        /// </summary>
        private void resolveWhere(Query query, EntitiesVariable entitiesVariable)
        {
            if(entitiesVariable.Where() != null)
            {
                var condition = ConditionFactory.CreateCondition(entitiesVariable.Where().Properties.Clone());
                prepareCondition(condition);
                query.Condition(condition);
            }
        }

        /// <summary>
        /// The Id expression is evaluated against _entityData, not against the entityData argument.
        /// "12" gives 12 and true; text that is not a whole number, such as "12.5", gives false
        /// with id 0.
        /// </summary>
        private bool resolveId(EntityData entityData, EntitiesVariable entitiesVariable, out long id)
        {
            id = 0;
            string idValue = ExpressionParser.Parse(entitiesVariable.Id()).EvaluateToString(ExpressionContextAdapter, _entityData);
            if(long.TryParse(idValue, out id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ids are comma separated and empty pieces are dropped; a single non-numeric piece makes
        /// the whole result false, with ids holding only what parsed before it. Example: "12,,15"
        /// gives [12, 15] and true, while "12,x,15" gives [12] and false. long.TryParse accepts
        /// surrounding spaces, so "12, 15" also parses.
        /// </summary>
        private bool resolveIds(EntityData entityData, EntitiesVariable entitiesVariable, out List<long> ids)
        {
            ids = new List<long>();
            string idsValue = ExpressionParser.Parse(entitiesVariable.Ids()).EvaluateToString(ExpressionContextAdapter, _entityData);
            foreach (var idAtom in idsValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                long id;
                if (!long.TryParse(idAtom, out id))
                {
                    return false;
                }
                ids.Add(id);
            }
            return true;
        }

        /// <summary>
        /// The default partition is the entity's partition, or 0 with no entity. During an event
        /// the event partition (or 0) replaces it; otherwise a HubParent entity's partition does. A
        /// Partition Id expression on the variable that evaluates to a whole number overrides this
        /// default. Scope comes from the variable's Partition or from a new VariablePartition.
        /// </summary>
        private Partition resolvePartition(EntityData entityData, EntitiesVariable entitiesVariable)
        {
            var partitionId = entityData?.PartitionId() ?? 0;
            if(ThreadContext<HubInstance>.Current.IsEvent)
            {
                partitionId = ThreadContext<HubInstance>.Current.EventPartitionId() ?? 0;
            }
            else
            {
                var hubParentEntityData = entityData?.Entity("HubParent");
                if(hubParentEntityData != null)
                {
                    partitionId = hubParentEntityData.PartitionId();
                }
            }

            var variablePartition = entitiesVariable.Partition();
            if(variablePartition == null)
            {
                variablePartition = new VariablePartition();
            }
            var id = variablePartition.Id();
            // partitionId is passed both as the out target and, by value, as the default, so a
            // missing or unparsable Id writes the computed default back. Example: an entity in
            // partition 7 with an empty Id keeps 7, while an Id evaluating to "3" gives 3.
            parseIntegerExpression(id, out partitionId, partitionId);

            var scope = variablePartition.Scope();
            return new Partition().Scope(scope).Id(partitionId);
        }

        /// <summary>
        /// Looks up the key, evaluated against _entityData, in an index that an
        /// EntitiesIndexVariable stored in the thread's VariableContext under
        /// EntitiesIndex().Name(). A missing index or key returns null. Found entities are filled
        /// with the Query definition's explicits, when there is one, and then filtered by Where,
        /// which builds a new array, so the stored index entry is not shrunk.
        /// </summary>
        private EntityData[] resolveIndexedEntities(EntitiesVariable entitiesVariable, EntitiesIndex entitiesIndex, EntityData entityData)
        {
            EntityData[] indexedEntities = null;

            var key = ExpressionParser.Parse(entitiesIndex.Key()).EvaluateToString(ExpressionContextAdapter, _entityData);

            var tEntitiesIndex = ThreadContext<VariableContext>.Current?.Resolve(entitiesIndex.Name())?.EntitiesIndex();
            tEntitiesIndex?.TryGetValue(key, out indexedEntities);

            if(indexedEntities != null)
            {
                var variableExplicits = resolveExplicits(entitiesVariable);

                if(variableExplicits != null)
                {
                    fill(indexedEntities, true, variableExplicits);
                }
                indexedEntities = applyWhere(entitiesVariable, indexedEntities);
            }

            return indexedEntities;
        }

        /// <summary>
        /// Returns null without a Query definition; otherwise returns the distinct set of
        /// DataExplicit paths plus every path read by the query's conditions.
        /// </summary>
        private static string[] resolveExplicits(EntitiesVariable entitiesVariable)
        {
            if(entitiesVariable.Query() == null)
            {
                return null;
            }

            var explicitSet = entitiesVariable.Query().Explicits()
                                              .OfType<DataExplicit>()
                                              .Select(de => de.Path())
                                              .ToHashSetGalnelio();
            
            if(entitiesVariable.Query()?.Conditions() != null)
            {
                foreach(var condition in entitiesVariable.Query().Conditions())
                {
                    DataCondition.GetAllPaths(condition, explicitSet);
                }
            }

            return explicitSet.ToArray();
        }

        /// <summary>
        /// createEntities
        /// 
        /// This createEntities currently processes the data in the following order:
        ///     Determines the data source
        ///     Distinct
        ///     Sort
        ///     Skip
        ///     Take
        ///     Write to VariableValue
        ///     
        /// </summary>
        /// <param name="entitiesVariable"></param>
        private void createEntities(EntitiesVariable entitiesVariable)
        {
            // The first of _entityDatas is the reference entity for every source below; it is null
            // when the subclass supplies no entities.
            var entityData = _entityDatas.FirstOrDefault();
            EntityData[] entityDatas = null;

            // First determine the data source
            var variableEntity = entitiesVariable.Entity();
            var variableIndex = entitiesVariable.EntitiesIndex();
            // Sources are tried in this order: an Entity source, an entities index, a Path, parent
            // or child lookups, and finally a query. FindParents needs EntityDef and a parsable
            // Id; if the Id does not parse, control falls through to the FindChildren test.
            // FindChildren uses Id when it parses and otherwise Ids; if neither parses, children
            // stays null and is passed on as the entity range.
            if (variableEntity != null)
            {
                entityDatas = resolveDataVariableEntities(entitiesVariable, variableEntity, entityData);
            }
            else if (variableIndex != null)
            {
                entityDatas = resolveIndexedEntities(entitiesVariable, variableIndex, entityData);
            }
            else if (!string.IsNullOrEmpty(entitiesVariable.Path()))
            {
                entityDatas = resolvePathEntities(entitiesVariable, entityData);
            }
            else
            {
                long entityId;
                List<long> entityIds;
                if (entitiesVariable.FindParents() && !string.IsNullOrEmpty(entitiesVariable.EntityDef()) 
                    && !string.IsNullOrEmpty(entitiesVariable.Id()) && resolveId(entityData, entitiesVariable, out entityId))
                {
                    var parents = getParentEntityIds(entityId);
                    entityDatas = resolveEntities(entityData, entitiesVariable, parents);
                }
                else if (entitiesVariable.FindChildren() && !string.IsNullOrEmpty(entitiesVariable.EntityDef()))
                {
                    long[] children = null;
                    if (!string.IsNullOrEmpty(entitiesVariable.Id()) && resolveId(entityData, entitiesVariable, out entityId))
                    {
                        children = getChildEntityIds(entityId);
                    }
                    else if (!string.IsNullOrEmpty(entitiesVariable.Ids()) && resolveIds(entityData, entitiesVariable, out entityIds))
                    {
                        children = getChildEntityIds(entityIds);
                    }
                    
                    entityDatas = resolveEntities(entityData, entitiesVariable, children);
                }
                else
                {
                    entityDatas = resolveQueryEntities(entitiesVariable, entityData);
                }
            }

            // Post-processing is skipped for null or empty data, so such a result is stored
            // exactly as it came.
            if(entityDatas != null && entityDatas.Length > 0)
            {
                // Second, Distinct 
                if(entitiesVariable.Distinct() == true)
                {
                    entityDatas = entityDatas.Distinct(new EntityDataIdentityEqualityComparer()).ToArray();
                }

                // Third, Sort
                if (entitiesVariable.Sorts() != null && entitiesVariable.Sorts().Any())
                {
                    if (entitiesVariable.Sorts().Count() > 1)
                    {
                        throw new NotSupportedException("Multiple sorts not currently supported");
                    }

                    var sort = entitiesVariable.Sorts().First();
                    // The sort attribute is looked up on the first entity's definition, so its
                    // data type governs the comparison for every entity; a path that definition
                    // does not know leaves the order unchanged.
                    var sortAttribute = getEntityDef(entityDatas[0].EntityDef()).GetAttribute(sort.Path());
                    if (sortAttribute != null)
                    {
                        var sortList = entityDatas.ToList();
                        sortList.Sort(new EntityDataSorter(sortAttribute.DataType, sort));
                        entityDatas = sortList.ToArray();
                    }
                }

                // Fourth, Skip
                if (entitiesVariable.Skip() != null)
                {
                    // Skip and Take are read as int, so a stored value above int.MaxValue does
                    // not parse and reads as unset.
                    entityDatas = entityDatas.Skip(entitiesVariable.Skip().GetValueOrDefault()).ToArray();
                }

                // Fifth, Take
                if (entitiesVariable.Take() != null)
                {
                    entityDatas = entityDatas.Take(entitiesVariable.Take().GetValueOrDefault()).ToArray();
                }
            }

            // Last, write data to VariableValue
            var entitiesValue = resolveOrCreateVariable(entitiesVariable);
            // Append merge puts the existing entities first, then the new ones, and removes
            // duplicates only when Distinct is set. Example: existing [A, B] and new [B, C] give
            // [A, B, C] with Distinct and [A, B, B, C] without. An empty new result keeps the
            // existing list; with no existing entities, the new result is stored even if it is
            // null.
            if(entitiesVariable.AppendMode() == true)
            {
                var valueEntityData = entitiesValue.Entities();
                if(valueEntityData != null && valueEntityData.Any())
                {
                    if(entityDatas != null && entityDatas.Any())
                    {
                        var entityDataSet = valueEntityData.ToList();
                        entityDataSet.AddRange(entityDatas);
                        if(entitiesVariable.Distinct() == true)
                        {
                            entityDatas = entityDataSet.Distinct(new EntityDataIdentityEqualityComparer()).ToArray();
                        }
                        else
                        {
                            entityDatas = entityDataSet.ToArray();
                        }
                        entitiesValue.Entities(entityDatas);
                    }
                }
                else
                {
                    entitiesValue.Entities(entityDatas);
                }
            }
            else
            {
                // Without append, the new result replaces the stored entities even when it is null
                // or empty. The value is already registered by resolveOrCreateVariable, so no
                // resolveAndSetVariable call follows.
                entitiesValue.Entities(entityDatas);
            }

        }

        /// <summary>
        /// Groups the evaluated entities by a key expression evaluated on each entity, giving a map
        /// from key text to the entities with that key, in their original order. Example: keys "A",
        /// "B", "A" for e1, e2, e3 give {"A": [e1, e3], "B": [e2]}. Nothing is stored when Entities
        /// is empty or yields no entities; resolveIndexedEntities reads the stored map.
        /// </summary>
        private void createEntitiesIndex(EntitiesIndexVariable entitiesIndexVariable)
        {
            ParsedExpression keyExpression = null;

            if(!string.IsNullOrEmpty(entitiesIndexVariable.Entities()))
            {
                var expression = ExpressionParser.Parse(entitiesIndexVariable.Entities());
                keyExpression = ExpressionParser.Parse(entitiesIndexVariable.Key());
                var variableEntities = expression.EvaluateToEntity(ExpressionContextAdapter, _entityData);
                if(variableEntities.Any())
                {
                    var indexedData = new Dictionary<string, EntityData[]>();
                    indexedData = variableEntities.GroupBy(o => keyExpression.EvaluateToString(ExpressionContextAdapter, o))
                                                  .ToDictionary(k => k.Key, v => v.ToArray());

                    var entitiesValue = new VariableValue(entitiesIndexVariable);
                    entitiesValue.EntitiesIndex(indexedData);
                    resolveAndSetVariable(entitiesIndexVariable, entitiesValue);
                }
            }
        }

        /// <summary>
        /// Collects HubTasks depth first, starting at the first of _entityDatas, into one flat list
        /// that is stored as the variable's entities.
        /// </summary>
        private void createSystemParticipantsVariable(System_TaskParticipantsVariable taskParticipantsVariable)
        {
            var definition = _entityDatas.FirstOrDefault();
            var hubTasks = new List<EntityData>();

            traverseEntity(definition, hubTasks, taskParticipantsVariable);

            var entitiesValue = new VariableValue(taskParticipantsVariable);
            entitiesValue.Entities(hubTasks.ToArray());
            resolveAndSetVariable(taskParticipantsVariable, entitiesValue);
        }

        /// <summary>
        /// Keeps a task only if it has a TaskData entity and its State matches WithStatus, and
        /// descends only into kept tasks, so a non-matching task hides its whole subtree. Each
        /// parent appears before its children.
        /// </summary>
        private void traverseEntity(EntityData entity, List<EntityData>hubTasks, System_TaskParticipantsVariable taskParticipantsVariable)
        {
            var entityHubTasks = entity.Entities("HubTasks");
            foreach (var eachTask in entityHubTasks)
            {
                var innerData = eachTask.Entity("TaskData");
                if(innerData != null)
                {
                    if(determineTaskStaus(eachTask, taskParticipantsVariable) == true)
                    {
                        hubTasks.Add(eachTask);
                        traverseTaskData(innerData, hubTasks, taskParticipantsVariable);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same test as traverseEntity to each TaskData's HubTasks; recursion stops at
        /// a level with no qualifying tasks.
        /// </summary>
        private void traverseTaskData(EntityData taskData, List<EntityData>hubTasks, System_TaskParticipantsVariable taskParticipantsVariable)
        {
            var entityHubTasks = taskData.Entities("HubTasks");
            foreach (var eachTask in entityHubTasks)
            {
                var innerData = eachTask.Entity("TaskData");
                if(innerData != null) 
                {
                    if(determineTaskStaus(eachTask, taskParticipantsVariable) == true)
                    {
                        hubTasks.Add(eachTask);
                        traverseTaskData(innerData, hubTasks, taskParticipantsVariable);
                    }
                }
            }
        }

        /// <summary>
        /// Only "Open" and "Closed" are accepted, and each is compared exactly against the task's
        /// State. Any other WithStatus throws at the first task examined, but a definition with no
        /// tasks carrying TaskData never reaches this check and yields an empty list.
        /// </summary>
        private bool determineTaskStaus(EntityData taskData, System_TaskParticipantsVariable taskParticipantsVariable)
        {
            var status = false;
            switch (taskParticipantsVariable.WithStatus())
            {
                case "Open":
                    status = (taskData.String("State") == "Open");
                    break;
                case "Closed":
                    status = (taskData.String("State") == "Closed");
                    break;
                default:
                    {
                        throw new PlatformException("Unsupported Task status: " + taskParticipantsVariable.WithStatus());
                   }
            }
            return status;
        }
        
        /// <summary>
        /// Three modes are tried in order: the codes "BBH" and "BBW" read fixed child collections
        /// of _entityData, and otherwise an Entities expression drives a general sum over Path.
        /// Nothing is stored when no mode applies.
        /// </summary>
        private void createSum(SumVariable sumVariable)
        {
            if (sumVariable.Code()=="BBH") 
            {
                // Adds TotalHours from every LaborTypes and TieredSubs row whose value is a
                // decimal and not empty; other rows add nothing.
                decimal totalHours = 0;
                
                foreach (var laborType in _entityData.Entities("LaborTypes"))
                {
                    if (laborType.IsDecimal("TotalHours") && !laborType.IsEmpty("TotalHours"))
                    {
                        totalHours += laborType.Decimal("TotalHours");
                    }
                }
                
                foreach (var laborType in _entityData.Entities("TieredSubs"))
                {
                    if (laborType.IsDecimal("TotalHours") && !laborType.IsEmpty("TotalHours"))
                    {
                        totalHours += laborType.Decimal("TotalHours");
                    }
                }

                var sumVariableValue = new VariableValue(sumVariable);
                sumVariableValue.String(NumberHelper.ToStringInvariant(totalHours));
                resolveAndSetVariable(sumVariable, sumVariableValue);
            } 
            else if(sumVariable.Code()=="BBW")
            {
                long total = 0;
            
                // Rows are grouped by LaborType. Within a group that has any "ST" row, rows with
                // HourType "OT" are left out; otherwise every row counts. Example: a group with an
                // "ST" row of 5 workers and an "OT" row of 5 counts 5, while a group with only an
                // "OT" row of 3 counts 3. A non-integer ReportedWorkers counts as 0.
                foreach (var laborTypeGrouping in _entityData.Entities("LaborTypes").GroupBy(ed => ed.String("LaborType")))
                {
                    var hasRT = laborTypeGrouping.Any(lt => lt.String("HourType") == "ST");
                    
                    foreach(var laborType in laborTypeGrouping)
                    {
                        var hourType = laborType.String("HourType");
                        var numWorkers = laborType.IsInteger("ReportedWorkers") ? laborType.IntegerOrDefault("ReportedWorkers", 0) : 0;
                        
                        if(hourType != "OT" || !hasRT)
                        {
                            total+=numWorkers;
                        }
                    }
                }
                
                // TieredSubs rows follow the same rule but are grouped first by Company and then
                // by LaborType, so the "ST" test is made per company.
                foreach (var companyGrouping in _entityData.Entities("TieredSubs").GroupBy(e => e.String("Company")))
                {
                    foreach (var laborTypeGrouping in companyGrouping.GroupBy(ed => ed.String("LaborType")))
                    {
                        var hasRT = laborTypeGrouping.Any(lt => lt.String("HourType") == "ST");
                        
                        foreach(var laborType in laborTypeGrouping)
                        {
                            var hourType = laborType.String("HourType");
                            var numWorkers = laborType.IsInteger("ReportedWorkers") ? laborType.IntegerOrDefault("ReportedWorkers", 0) : 0;
                            
                            if(hourType != "OT" || !hasRT)
                            {
                                total+=numWorkers;
                            }
                        }
                    }
                }
            
                var sumVariableValue = new VariableValue(sumVariable);
                // The long total is widened to decimal so it uses the same number formatting as
                // the other modes.
                sumVariableValue.String(NumberHelper.ToStringInvariant((decimal)total));
                resolveAndSetVariable(sumVariable, sumVariableValue);
            }
            else if(!string.IsNullOrEmpty(sumVariable.Entities()))
            {
                decimal sum = 0;
                var expression = ExpressionParser.Parse(sumVariable.Entities());
                var itemsCondition = sumVariable.ItemsCondition();
                var variableEntities = expression.EvaluateToEntity(ExpressionContextAdapter, _entityData, itemsCondition);
                var lastSegment = ObjectNameHelper.GetLastSegment(sumVariable.Path());
                // Each entity's Path is resolved with throwOnEmpty set, and the last path segment
                // is the attribute summed. Items that lack the attribute or hold an empty value
                // are skipped, integers are added as is, decimals may be converted, and any other
                // type throws.
                foreach(var entityData in variableEntities)
                {
                    entityData.Resolve(sumVariable.Path(), (resolved) =>
                                                  {
                                                      foreach(var r in resolved)
                                                      {
                                                          if(r.HasAttribute(lastSegment, true)
                                                             && !r.IsEmpty(lastSegment)) 
                                                          {
                                                              decimal val = 0;
                                                              if(r.IsInteger(lastSegment))
                                                              {
                                                                  val = r.Integer(lastSegment);
                                                              }
                                                              else if(r.IsDecimal(lastSegment))
                                                              {
                                                                  val = r.Decimal(lastSegment);
                                                                  // None and Project add the raw decimal. For
                                                                  // Document, a value whose CurrencyCode differs from
                                                                  // _entityData's is multiplied by _entityData's
                                                                  // CurrencyRateToDocument. A matching code, or any
                                                                  // other currency type, uses the attribute's Currency
                                                                  // reading for that type.
                                                                  if(sumVariable.CurrencyType() != CurrencyType.None && sumVariable.CurrencyType() != CurrencyType.Project)
                                                                  {
                                                                      if(sumVariable.CurrencyType() == CurrencyType.Document && _entityData.CurrencyCode() != r.CurrencyCode())
                                                                      {
                                                                          val *= _entityData.CurrencyRateToDocument();
                                                                      }
                                                                      else
                                                                      {
                                                                          val = r.Currency(lastSegment, sumVariable.CurrencyType());
                                                                      }
                                                                  }
                                                              }
                                                              else
                                                              {
                                                                  throw new PlatformException("SUM currently supports only Number & Integer DataTypes");
                                                              }
                                        
                                                              // Absolute is applied to each value before adding,
                                                              // so -3 and 5 sum to 8 with Absolute and to 2
                                                              // without.
                                                              if(sumVariable.Absolute() == true)
                                                              {
                                                                  val = Math.Abs(val);
                                                              }
                                        
                                                              sum += val;
                                                          }
                                                      }
                                                  },
                                                  throwOnEmpty: true);
                }

                var sumVariableValue = new VariableValue(sumVariable);
                sumVariableValue.String(NumberHelper.ToStringInvariant(sum));
                resolveAndSetVariable(sumVariable, sumVariableValue);
            }
        }

        /// <summary>
        /// A Dictionary source looks up one entry of a named dictionary (key lower-cased, one brace
        /// pair removed), and the entry must be a DictionaryValueDictionaryEntry, otherwise the
        /// cast fails. A missing key or dictionary throws. The Current source takes the context
        /// dictionary stored under CURRENTDICTIONARYINTERNAL. Other sources, or an empty name,
        /// store a null entry. Without an Entity, the variable's own entries are evaluated by
        /// createValueDictionary.
        /// </summary>
        private void createDictionary(DictionaryVariable dictionaryVariable)
        {
            DictionaryValueDictionaryEntry dictionaryValueDictionaryEntry = null;

            if (dictionaryVariable.Entity() != null)
            {
                var source = dictionaryVariable.Entity().Source();
                if (source == DataVariableEntitySource.Dictionary)
                {
                    string dictionaryName = dictionaryVariable.Entity().Variable();
                    if (!string.IsNullOrEmpty(dictionaryName))
                    {
                        var dicEntry = ThreadContext<VariableContext>.Current.ResolveToDictionary(dictionaryName);
                        if (dicEntry != null)
                        {
                            var values = dicEntry.GetItemValues();
                            string key = dictionaryVariable.Value().ToLower();
                            if (key.StartsWith("{") && key.EndsWith("}"))
                            {
                                key = key.Substring(1, key.Length - 2);
                            }

                            if (values.ContainsKey(key))
                            {
                                dictionaryValueDictionaryEntry = (DictionaryValueDictionaryEntry) values[key];
                            }
                            else
                            {
                                throw new PlatformException("No key found with name: '" + dictionaryVariable.Value() + "'");
                            }
                        }
                        else
                        {
                            throw new PlatformException("No dictionary found with name: '" + dictionaryVariable.Entity().Variable() + "'");
                        }
                    }
                }

                if (source == DataVariableEntitySource.Current)
                {
                    // Whatever the context returns is stored as is, including null.
                    dictionaryValueDictionaryEntry = ThreadContext<VariableContext>.Current.ResolveToDictionary(CURRENTDICTIONARYINTERNAL);
                }
            }
            else
            {
                dictionaryValueDictionaryEntry = new DictionaryValueDictionaryEntry(createValueDictionary(dictionaryVariable, _entityData));
            }

            resolveAndSetVariable(dictionaryVariable, new DictionaryVariableValue(dictionaryVariable, dictionaryValueDictionaryEntry));
        }

        /// <summary>
        /// A Dictionary source reads one entry of a named dictionary. A dictionary entry becomes a
        /// one-element list and a list entry is used directly, while a missing key gives an empty
        /// list rather than an exception. A missing dictionary throws, and other sources or an
        /// empty name store a null entry. Without an Entity, the variable's own entries must all be
        /// dictionary expressions and are built by createValueList.
        /// </summary>
        private void createList(ListVariable listVariable)
        {
            ListValueDictionaryEntry listValueDictionaryEntry = null;

            if (listVariable.Entity() != null)
            {
                var source = listVariable.Entity().Source();
                if (source == DataVariableEntitySource.Dictionary)
                {
                    string dictionaryName = listVariable.Entity().Variable();
                    if (!string.IsNullOrEmpty(dictionaryName))
                    {
                        var dicEntry = ThreadContext<VariableContext>.Current.ResolveToDictionary(dictionaryName);
                        if (dicEntry != null)
                        {
                            var values = dicEntry.GetItemValues();
                            string key = listVariable.Value().ToLower();
                            if (key.StartsWith("{") && key.EndsWith("}"))
                            {
                                key = key.Substring(1, key.Length - 2);
                            }

                            if (values.ContainsKey(key))
                            {
                                if (values[key] is DictionaryValueDictionaryEntry)
                                {
                                    var dictionaryValueListEntries = new List<ValueListEntry>();
                                    var dictionaryValue = values[key] as DictionaryValueDictionaryEntry;
                                    dictionaryValueListEntries.Add(dictionaryValue.ConvertToListEntry());

                                    listValueDictionaryEntry = new ListValueDictionaryEntry(dictionaryValueListEntries);
                                }
                                else
                                {
                                    listValueDictionaryEntry = (ListValueDictionaryEntry) values[key];
                                }
                            }
                            else
                            {
                                listValueDictionaryEntry = new ListValueDictionaryEntry(new List<ValueListEntry>());
                            }
                        }
                        else
                        {
                            throw new PlatformException("No dictionary found with name: '" + listVariable.Entity().Variable() + "'");
                        }
                    }
                }
            }
            else
            {
                listValueDictionaryEntry = new ListValueDictionaryEntry(createValueList(listVariable, _entityData));
            }

            resolveAndSetVariable(listVariable, new ListVariableValue(listVariable, listValueDictionaryEntry));
        }

        /// <summary>
        /// Builds one level of a value dictionary, where a later entry with the same key overwrites
        /// an earlier one. A DictionaryItems entry becomes a list of nested dictionaries, one per
        /// item entity, each built recursively from the DictionaryItems' own entries with that item
        /// as entityData. A DictionaryItem value is evaluated as a nested dictionary, a list or a
        /// string, checked in that order.
        /// </summary>
        private Dictionary<string, ValueDictionaryEntry> createValueDictionary(IEnumerable<DictionaryEntry> entries, EntityData entityData)
        {
            var valueDictionaryEntries = new Dictionary<string, ValueDictionaryEntry>();
            foreach (var entry in entries)
            {
                string key = entry.Key();
                if (entry is DictionaryItems)
                {
                    var dictionaryItem = ((DictionaryItems) entry);
                    // Item entities come from the Entities expression, or else from Path
                    // (evaluated when it is a single expression, resolved directly otherwise); in
                    // each case they are taken relative to _entityData, not the entityData
                    // argument of this call.
                    IEnumerable<EntityData> dataItems = null;
                    string itemsExpression = dictionaryItem.Entities();
                    if (!string.IsNullOrEmpty(itemsExpression))
                    {
                        dataItems = ExpressionParser.Parse(itemsExpression).EvaluateToEntity(ExpressionContextAdapter, _entityData);
                    }
                    else
                    {
                        string itemsPath = dictionaryItem.Path();
                        if (ExpressionParser.IsSingleExpression(itemsPath))
                        {
                            dataItems = ExpressionParser.Parse(itemsPath).EvaluateToEntity(ExpressionContextAdapter, _entityData);
                        }
                        else
                        {
                            dataItems = _entityData.ResolveEntities(itemsPath);
                        }
                    }

                    var itemsValue = new List<Dictionary<string, ValueDictionaryEntry>>();
                    foreach (EntityData itemData in dataItems)
                    {
                        var itemValues = createValueDictionary(dictionaryItem, itemData);
                        itemsValue.Add(itemValues);
                    }

                    valueDictionaryEntries[key] = new ItemsValueDictionaryEntry(itemsValue);
                }
                else if (entry is DictionaryItem)
                {
                    var dictionaryItem = (entry as DictionaryItem);
                    // A null Value is parsed as an empty expression.
                    var expression = ExpressionParser.Parse(dictionaryItem.Value() ?? "");
                    if(expression.IsDictionary())
                    {
                        var evaluatedDictionaryValue = expression.EvaluateToDictionary(entityData);
                        valueDictionaryEntries[entry.Key()] = evaluatedDictionaryValue;
                    }
                    else if(expression.IsList())
                    {
                        var listValue = expression.EvaluateToList(entityData);
                        valueDictionaryEntries[entry.Key()] = listValue;
                    }
                    else
                    {
                        valueDictionaryEntries[key] = new StringValueDictionaryEntry(expression.EvaluateToString(ExpressionContextAdapter, entityData));
                    }
                }
            }

            return valueDictionaryEntries;
        }

        /// <summary>
        /// Null entries are skipped. Every other entry must parse as a dictionary expression, which
        /// becomes one list element in order; otherwise the whole list fails with
        /// PlatformException.
        /// </summary>
        private List<ValueListEntry> createValueList(IEnumerable<ListEntry> entries, EntityData entityData)
        {
            var listEntries = new List<ValueListEntry>();
            foreach (var entry in entries)
            {
                if (entry != null)
                {
                    var expression = ExpressionParser.Parse(entry.Value() ?? "");
                    if (expression.IsDictionary())
                    {
                        var evaluatedDictionaryValue = expression.EvaluateToDictionary(entityData);
                        listEntries.Add(evaluatedDictionaryValue.ConvertToListEntry());
                    }
                    else
                    {
                        throw new PlatformException("List Values must be dictionaries");
                    }
                }
            }

            return listEntries;
        }

        /// <summary>
        /// Loads the Path attribute on the evaluated entities without forcing, collects every
        /// non-empty value of the last path segment in order, and joins the values. The delimiter
        /// is localised, falling back to the raw delimiter when localisation returns an empty
        /// string. Nothing is stored when Entities is empty.
        /// </summary>
        private void createJoin(JoinVariable joinVariable)
        {
            if(!string.IsNullOrEmpty(joinVariable.Entities()))
            {
                var expression = ExpressionParser.Parse(joinVariable.Entities());
                var itemsCondition = joinVariable.ItemsCondition();
                var variableEntities = expression.EvaluateToEntity(ExpressionContextAdapter, _entityData, itemsCondition);
                var lastSegment = ObjectNameHelper.GetLastSegment(joinVariable.Path());
                var resultList = new List<string>();

                fill(variableEntities, false, joinVariable.Path());
                foreach (var entityData in variableEntities)
                {
                    entityData.Resolve(joinVariable.Path(), (resolved) => {
                                                                foreach(var r in resolved)
                                                                {
                                                                    if (r.HasAttribute(lastSegment, true) && !r.IsEmpty(lastSegment))
                                                                    {
                                                                        resultList.Add(r.String(lastSegment)); 
                                                                    }        
                                                                }
                                                            },
                                                            throwOnEmpty: true);
                }

                string joinResult = "";
                var delimiter = culturize(ObjectNameHelper.GetAppNameFromRefValue(_entityData.EntityDef()), joinVariable.Delimiter());
                if(string.IsNullOrEmpty(delimiter))
                {
                    delimiter = joinVariable.Delimiter();
                }

                // Escaping puts a backslash before each delimiter inside a value and wraps the
                // delimiter in double quotes. Example: values "a,b" and "c" with "," give
                // a\,b","c, and without escaping they give a,b,c.
                if(joinVariable.EscapeOriginalDelimiter())
                {
                    resultList = resultList.Select(q => q.Replace(delimiter,("\\" + delimiter))).ToList();
                    delimiter = "\"" + delimiter + "\"";
                }
                
                // Distinct runs on the already escaped values.
                if (joinVariable.Distinct() == true)
                {
                    joinResult = String.Join(delimiter, resultList.Distinct());
                }
                else
                {
                    joinResult = String.Join(delimiter, resultList);    
                }
                var joinVariableValue = new VariableValue(joinVariable);
                joinVariableValue.String(joinResult);

                resolveAndSetVariable(joinVariable, joinVariableValue);
            }
        }

        /// <summary>
        /// Evaluates Value against the first of _entityDatas, or against the first entity its Path
        /// resolves to, then localises the text with the app name taken from _entityData's
        /// definition.
        /// </summary>
        private void createText(TextVariable text)
        {
            var value = text.Value()??"";
            var textValueExpression = ExpressionParser.Parse(value);
            var entityData = _entityDatas.FirstOrDefault();
            if (!string.IsNullOrEmpty(text.Path()))
            {
                // The callback replaces entityData with the first resolved entity, or with null if
                // it receives none.
                entityData.Resolve(text.Path(), (e) => { entityData = e.FirstOrDefault(); }, false);
            }

            value = textValueExpression.EvaluateToString(ExpressionContextAdapter, entityData);
            var appName = ObjectNameHelper.GetAppNameFromRefValue(_entityData.EntityDef());
            value = culturize(appName, value);

            var textVariableValue = new VariableValue(text);
            textVariableValue.String(value);

            resolveAndSetVariable(text, textVariableValue);
        }

        /// <summary>
        /// Same steps as createText, but the expression is evaluated with EvaluateToRichText.
        /// </summary>
        private void createRichText(RichTextVariable richText)
        {
            var value = richText.Value() ?? "";
            var textValueExpression = ExpressionParser.Parse(value);
            var entityData = _entityDatas.FirstOrDefault();
            if(!string.IsNullOrEmpty(richText.Path()))
            {
                entityData.Resolve(richText.Path(), (e) => { entityData = e.FirstOrDefault(); }, false);
            }

            value = textValueExpression.EvaluateToRichText(ExpressionContextAdapter, entityData);
            var appName = ObjectNameHelper.GetAppNameFromRefValue(_entityData.EntityDef());
            value = culturize(appName, value);

            var textVariableValue = new VariableValue(richText);
            textVariableValue.String(value);

            resolveAndSetVariable(richText, textVariableValue);
        }


        /// <summary>
        /// Public entry point: assigns the target dictionary and then processes definitions in
        /// order, skipping any whose Condition is false. The condition evaluator gets the thread's
        /// HubInstance as its expression adapter. Dispatch takes the first matching type test, so
        /// if one listed type derives from another, the earlier test handles it. Definitions of
        /// unlisted types are ignored, and a create method that produces nothing leaves any earlier
        /// entry of that name in place.
        /// </summary>
        public virtual void GenerateInto(Dictionary<string, VariableValue> values)
        {
            _values = values;

            foreach (var variable in _variables)
            {
                if (variable.Condition() != null && !getConditionEvaluator().Evaluate(variable.Condition(), () => {return ThreadContext<HubInstance>.Current as IParsedExpressionContextAdapter;}))
                {
                    continue;
                }

                if (variable is DataVariable)
                {
                    createData(variable as DataVariable);
                }
                else if (variable is VariableSetVariable)
                {
                    createVariableSet(variable as VariableSetVariable);
                }
                else if (variable is AddVariable)
                {
                    createAdd(variable as AddVariable);
                }
                else if (variable is SubtractVariable)
                {
                    createSubtract(variable as SubtractVariable);
                }
                else if (variable is MultiplyVariable)
                {
                    createMultiply(variable as MultiplyVariable);
                }
                else if (variable is DivideVariable)
                {
                    createDivide(variable as DivideVariable);
                }
                else if (variable is EntitiesVariable)
                {
                    createEntities(variable as EntitiesVariable);
                }
                else if (variable is SumVariable)
                {
                    createSum(variable as SumVariable);
                }
                else if (variable is AbsoluteVariable)
                {
                    createAbsolute(variable as AbsoluteVariable);
                }
                else if(variable is RoundVariable)
                {
                    createRoundVariable(variable as RoundVariable);
                }
                else if(variable is DateDiffVariable)
                {
                    createDateDiff(variable as DateDiffVariable);
                }
                else if(variable is TimeDiffVariable)
                {
                    createTimeDiff(variable as TimeDiffVariable);
                }
                else if (variable is CountVariable)
                {
                    createCount(variable as CountVariable);
                }
                else if (variable is CostVariable)
                {
                    createCost(variable as CostVariable);
                }
                else if (variable is FormattedNumberVariable)
                {
                    createFormattedNumber(variable as FormattedNumberVariable);
                }
                else if (variable is TextVariable)
                {
                    createText(variable as TextVariable);
                }
                else if (variable is RichTextVariable)
                {
                    createRichText(variable as RichTextVariable);
                }
                else if (variable is JoinVariable)
                {
                    createJoin(variable as JoinVariable);
                }
                else if (variable is DictionaryVariable)
                {
                    createDictionary(variable as DictionaryVariable);
                }
                else if (variable is ListVariable)
                {
                    createList(variable as ListVariable);
                }
                else if (variable is ElementVariable)
                {
                    createElementVariable(variable as ElementVariable);
                }
                else if (variable is SetVariable)
                {
                    createSetVariable(variable as SetVariable);
                }
                else if (variable is FormulaVariable)
                {
                    createFormulaVariable(variable as FormulaVariable);
                }
                else if (variable is SmartStringVariable)
                {
                    createSmartStringVariable(variable as SmartStringVariable);
                }
                else if (variable is ResolveValueVariable)
                {
                    createResolveValueVariable(variable as ResolveValueVariable);
                }
                else if(variable is OffsetDateVariable)
                {
                    createOffsetDateVariable(variable as OffsetDateVariable);
                }
                else if(variable is DatePartVariable)
                {
                    createDatePartVariable(variable as DatePartVariable);
                }
                else if(variable is FormattedCurrencyVariable)
                {
                    createFormattedCurrency(variable as FormattedCurrencyVariable);
                }
                else if(variable is RoundCurrencyVariable)
                {
                    createRoundCurrencyVariable(variable as RoundCurrencyVariable);
                }
                else if(variable is CurrencyRateVariable)
                {
                    createCurrencyRateVariable(variable as CurrencyRateVariable);
                }
                else if(variable is NextSequenceVariable)
                {
                    createNextSequenceVariable(variable as NextSequenceVariable);
                }
                else if(variable is ConfigurationVariable)
                {
                    createConfigurationVariable(variable as ConfigurationVariable);
                }
                else if(variable is StringVariable)
                {
                    createStringVariable(variable as StringVariable);
                }
                else if (variable is ReferenceEvaluationVariable)
                {
                    createReferenceEvaluationVariable(variable as ReferenceEvaluationVariable);
                }
                else if (variable is ReplaceVariable)
                {
                    createReplaceVariable(variable as ReplaceVariable);
                }
                else if (variable is EntitiesIndexVariable)
                {
                    createEntitiesIndex(variable as EntitiesIndexVariable);
                }
                else if (variable is System_TaskParticipantsVariable)
                {
                    createSystemParticipantsVariable(variable as System_TaskParticipantsVariable);
                }
            }
        }

        /// <summary>
        /// Stores how many entities the Entities expression yields; nothing is stored when the
        /// expression is empty.
        /// </summary>
        private void createCount(CountVariable countVariable)
        {
            if (!string.IsNullOrEmpty(countVariable.Entities()))
            {
                var expression = ExpressionParser.Parse(countVariable.Entities());
                var variableEntities = expression.EvaluateToEntity(ExpressionContextAdapter, _entityData);
                var countVariableValue = new VariableValue(countVariable);
                countVariableValue.String(NumberHelper.ToStringInvariant(variableEntities.Length));
                resolveAndSetVariable(countVariable, countVariableValue);
            }
        }

        /// <summary>
        /// parseMath supplies Value and To, and nothing is stored if either fails to parse. When
        /// MaxScale is set, the sum is formatted with an "N" pattern of that many digits, so
        /// MaxScale 2 gives "N2".
        /// </summary>
        private void createAdd(AddVariable addVariable)
        {
            decimal value = 0;
            decimal to = 0;

            if (parseMath(addVariable, ref value, ref to, (string s, ref decimal d) => NumberHelper.TryParseDecimalInvariant(s, out d)))
            {
                var total = value + to;
                var addVariableValue = new VariableValue(addVariable);

                if(addVariable.MaxScale().HasValue)
                {
                    addVariableValue.String(NumberHelper.ToStringInvariant(total, string.Format("N{0}", addVariable.MaxScale())));
                }
                else
                {
                    addVariableValue.String(NumberHelper.ToStringInvariant(total));
                }
                
                resolveAndSetVariable(addVariable, addVariableValue);
            }
        }

        /// <summary>
        /// The result is To minus Value, so Value 3 and To 10 give 7; formatting follows createAdd.
        /// </summary>
        private void createSubtract(SubtractVariable subtractVariable)
        {
            decimal value = 0;
            decimal to = 0;

            if (parseMath(subtractVariable, ref value, ref to, (string s, ref decimal d) => NumberHelper.TryParseDecimalInvariant(s, out d)))
            {
                var sub = to - value;
                var subtractVariableValue = new VariableValue(subtractVariable);

                if(subtractVariable.MaxScale().HasValue)
                {
                    subtractVariableValue.String(NumberHelper.ToStringInvariant(sub, string.Format("N{0}", subtractVariable.MaxScale())));
                }
                else
                {
                    subtractVariableValue.String(NumberHelper.ToStringInvariant(sub));
                }
                
                resolveAndSetVariable(subtractVariable, subtractVariableValue);
            }
        }

        /// <summary>
        /// Product of the two operands; parsing and formatting follow createAdd.
        /// </summary>
        private void createMultiply(MultiplyVariable multiplyVariable)
        {
            decimal value = 0;
            decimal to = 0;

            if (parseMath(multiplyVariable, ref value, ref to, (string s, ref decimal d) => NumberHelper.TryParseDecimalInvariant(s, out d)))
            {
                var result = value * to;
                var multiplyVariableValue = new VariableValue(multiplyVariable);

                if(multiplyVariable.MaxScale().HasValue)
                {
                    multiplyVariableValue.String(NumberHelper.ToStringInvariant(result, string.Format("N{0}", multiplyVariable.MaxScale())));
                }
                else
                {
                    multiplyVariableValue.String(NumberHelper.ToStringInvariant(result));
                }
                
                resolveAndSetVariable(multiplyVariable, multiplyVariableValue);
            }
        }

        /// <summary>
        /// Computes To divided by Value, so Value 4 and To 10 give 2.5. A zero Value stores
        /// nothing, leaving any previous entry unchanged.
        /// </summary>
        private void createDivide(DivideVariable divideVariable)
        {
            decimal value = 0;
            decimal to = 0;

            if (parseMath(divideVariable, ref value, ref to, (string s, ref decimal d) => NumberHelper.TryParseDecimalInvariant(s, out d)))
            {
                if (value != 0)
                {
                    var result = to / value;
                    var divideVariableValue = new VariableValue(divideVariable);

                    if(divideVariable.MaxScale().HasValue)
                    {
                        divideVariableValue.String(NumberHelper.ToStringInvariant(result, string.Format("N{0}", divideVariable.MaxScale())));
                    }
                    else
                    {
                        divideVariableValue.String(NumberHelper.ToStringInvariant(result));
                    }

                    resolveAndSetVariable(divideVariable, divideVariableValue);
                }
            }
        }

        /// <summary>
        /// Parses Value only; -4.5 gives 4.5.
        /// </summary>
        private void createAbsolute(AbsoluteVariable absoluteVariable)
        {
            decimal var = 0;

            if (parseVariable(absoluteVariable, ref var, (string s, ref decimal d) => NumberHelper.TryParseDecimalInvariant(s, out d)))
            {
                var total = Math.Abs(var);
                var absoluteVariableValue = new VariableValue(absoluteVariable);

                absoluteVariableValue.String(NumberHelper.ToStringInvariant(total));

                resolveAndSetVariable(absoluteVariable, absoluteVariableValue);
            }
        }

        /// <summary>
        /// Floor ignores Precision and rounds down to a whole number, so -2.5 gives -3. Other modes
        /// round to Precision decimals when it is positive and to a whole number otherwise, using
        /// the mapped midpoint rule. For example, 2.345 at precision 2 gives 2.35 if the mode maps
        /// to AwayFromZero and 2.34 if it maps to ToEven.
        /// </summary>
        private void createRoundVariable(RoundVariable roundVariable)
        {
            decimal var = 0;

            if(parseVariable(roundVariable, ref var, (string s, ref decimal d) => NumberHelper.TryParseDecimalInvariant(s, out d)))
            {
                decimal total;
                if(roundVariable.RoundingMode() != RoundingMode.Floor)
                {
                    int precision = roundVariable.Precision();
                    MidpointRounding roundingMode = RoundVariable.GetMidpointRoundingMode(roundVariable.RoundingMode());
                    if(precision > 0)
                    {
                        total = Math.Round(var, precision, roundingMode);
                    }
                    else
                    {
                        total = Math.Round(var, roundingMode);
                    }
                }
                else
                {
                    total = Math.Floor(var);
                }
                
                var roundVariableValue = new VariableValue(roundVariable);
                roundVariableValue.String(NumberHelper.ToStringInvariant(total));

                resolveAndSetVariable(roundVariable, roundVariableValue);
            }
        }

        /// <summary>
        /// Value is the start date and To the end date, and times of day are dropped. Qualifying
        /// days are counted only when the matching calendar feature is enabled for the entity's
        /// partition; otherwise the result is the plain day difference, which is negative when the
        /// end is earlier. Example: from a Friday to the following Monday gives 3 plainly, or 1
        /// with a Monday-to-Friday selection and no rules.
        /// </summary>
        private void createDateDiff(DateDiffVariable dateDiffVariable)
        {
            var calendarConfiguration = getCalendarConfiguration(_entityData.PartitionId());
            DateTime date1 = DateTime.MinValue;
            DateTime date2 = DateTime.MaxValue;

            if (parseMath(dateDiffVariable, ref date1, ref date2, (string s, ref DateTime d) => DateHelper.TryParseInvariantDateTime(s, out d)))
            {
                int diff = 0;
                CalendarType calendarType = dateDiffVariable.CalendarType();
                var startDate = date1.Date;
                var endDate = date2.Date;

                if (calendarType == CalendarType.WorkDays && calendarConfiguration.JobSiteDaysEnabled())
                {
                    calculateDateDiffUsingCalendarConfiguration(calendarConfiguration, startDate, endDate, ref diff, rule => rule.IsJobSiteClosed(),
                        calendarConfiguration.JobSiteDaysSelection());
                }
                else if (calendarType == CalendarType.OfficeDays && calendarConfiguration.OfficeDaysEnabled())
                {
                    calculateDateDiffUsingCalendarConfiguration(calendarConfiguration, startDate, endDate, ref diff, rule => rule.IsOfficeClosed(),
                        calendarConfiguration.OfficeDaysSelection());
                }
                else
                {
                    diff = (endDate - startDate).Days;
                }

                var dateDiffVariableValue = new VariableValue(dateDiffVariable);
                dateDiffVariableValue.String(diff.ToStringInvariant());

                resolveAndSetVariable(dateDiffVariable, dateDiffVariableValue);
            }
        }

        /// <summary>
        /// Uses only the time of day of each value, and a negative difference wraps by adding one
        /// day. Example: from 22:00 to 02:00 is -20 hours, wrapped to 4, giving "4" hours, "240"
        /// minutes or "14400" seconds. Equal times give 0.
        /// </summary>
        private void createTimeDiff(TimeDiffVariable timeDiffVariable)
        {
            DateTime date1 = DateTime.MinValue;
            DateTime date2 = DateTime.MaxValue;

            if(parseMath(timeDiffVariable, ref date1, ref date2, (string s, ref DateTime d) => DateHelper.TryParseInvariantDateTime(s, out d)))
            {
                var time1 = date1.TimeOfDay;
                var timeDiff = date2.TimeOfDay - time1;
                var unit = timeDiffVariable.Unit();
                var timeDiffVariableValue = new VariableValue(timeDiffVariable);
                string timeToString = string.Empty;
                if(timeDiff < TimeSpan.Zero)
                {
                    timeDiff += TimeSpan.FromDays(1);
                }
                    
                switch(unit)
                {
                    case TimeDiffUnitType.Minutes:
                        timeToString = timeDiff.TotalMinutes.ToString(CultureInfo.InvariantCulture);
                        break;
                    case TimeDiffUnitType.Seconds:
                        timeToString = timeDiff.TotalSeconds.ToString(CultureInfo.InvariantCulture);
                        break;
                    case TimeDiffUnitType.Default:
                    default:
                        timeToString = timeDiff.TotalHours.ToString(CultureInfo.InvariantCulture);
                        break;
                }

                timeDiffVariableValue.String(timeToString);
                    
                resolveAndSetVariable(timeDiffVariable, timeDiffVariableValue);
            }
        }

        /// <summary>
        /// Walks each day after currentDate up to and including endDate. A day counts when its
        /// DayOfWeek number (Sunday 0 to Saturday 6) appears as a digit in daysSelection or its
        /// date is an open rule, and it is not a closed rule; a closed rule wins over both. Rule
        /// dates must equal these midnight dates exactly to match. An end that is not after the
        /// start adds nothing, and the count is added to the incoming result, which callers pass as
        /// 0.
        /// </summary>
        private void calculateDateDiffUsingCalendarConfiguration(CalendarConfiguration calendar, DateTime currentDate, DateTime endDate, ref int result, Func<CalendarRuleConfiguration, bool> isClosed, string daysSelection)
        {
            List<DateTime> closedRules = new List<DateTime>();
            List<DateTime> openRules = new List<DateTime>();

            foreach (CalendarRuleConfiguration rule in calendar.Rules())
            {
                if (isClosed(rule))
                {
                    closedRules.Add(rule.Date());
                }
                else
                {
                    openRules.Add(rule.Date());
                }
            }

            while (currentDate < endDate)
            {
                currentDate = currentDate.AddDays(1);
                var days = ((int) currentDate.DayOfWeek).ToString("d");
                if (daysSelection.Contains(days) || openRules.Contains(currentDate))
                {
                    if (!closedRules.Contains(currentDate))
                    {
                        result += 1;
                    }
                }
            }
        }
        
        /// <summary>
        /// Offset must parse as an int and OffsetType must be a DateOffsetType name in exact case,
        /// otherwise nothing is stored. The start is the Path date or, when that is null, the
        /// current UTC time. With CalendarType OfficeDays or WorkDays the offset counts calendar
        /// days forward and OffsetType is only validated; otherwise a Day, Week, Month or Year
        /// offset is added. The result is stored in invariant date-time form.
        /// </summary>
        protected virtual void createOffsetDateVariable(OffsetDateVariable offsetDateVariable)
        {
            var offset = ExpressionParser.Parse(offsetDateVariable.Offset()).EvaluateToString(ExpressionContextAdapter, _entityData);
            // Offset, OffsetType and CalendarType are expressions too, so each can come from
            // entity data.
            var date = ExpressionParser.Parse(offsetDateVariable.Path()).EvaluateToDateTime(new[] { _entityData });
            var dateOffsetType = ExpressionParser.Parse(offsetDateVariable.OffsetType()).EvaluateToString(ExpressionContextAdapter, _entityData);
            var calendarType = ExpressionParser.Parse(offsetDateVariable.CalendarType()).EvaluateToString(ExpressionContextAdapter, _entityData);
            int offsetNumber;
            if (int.TryParse(offset, out offsetNumber))
            {
                DateTime? currentDate = DateTime.UtcNow;
                if (date != null)
                {
                    currentDate = date;
                }
                if (Enum.IsDefined(typeof(DateOffsetType), dateOffsetType))
                {
                    if (calendarType == CalendarType.OfficeDays.ToString() || calendarType == CalendarType.WorkDays.ToString())
                    {
                        var localNow = currentDate.Value;
                        // Calendar counting only moves forward, so negative offsets are rejected;
                        // an offset of 0 returns the start date with its time unchanged.
                        if (offsetNumber < 0)
                        {
                            throw new PlatformException("Negative offset values not supported");
                        }
                        var calendarConfiguration = getCalendarConfiguration(_entityData.PartitionId());
                        var result = localNow.Date;
                        int count = 0;

                        if (calendarType == CalendarType.WorkDays.ToString() && calendarConfiguration.JobSiteDaysEnabled())
                        {
                            var closedRules = new List<DateTime>();
                            var openRules = new List<DateTime>();

                            foreach (CalendarRuleConfiguration rule in calendarConfiguration.Rules())
                            {
                                if (rule.IsJobSiteClosed())
                                {
                                    closedRules.Add(rule.Date());
                                }
                                else
                                {
                                    openRules.Add(rule.Date());
                                }
                            }

                            // Steps one day at a time until offsetNumber qualifying days have been
                            // found, using the same day-selection and rule logic as
                            // calculateDateDiffUsingCalendarConfiguration, then adds the original
                            // time of day back. Example: a Friday at 09:30 with offset 1, a
                            // Monday-to-Friday selection and no rules gives the next Monday at
                            // 09:30.
                            while (count < offsetNumber)
                            {
                                result = result.AddDays(1);
                                var days = ((int)result.DayOfWeek).ToString("d");
                                if (calendarConfiguration.JobSiteDaysSelection().Contains(days) || openRules.Contains(result))
                                {
                                    if (!closedRules.Contains(result))
                                    {
                                        count++;
                                    }
                                }
                            }
                            
                            var time = localNow.TimeOfDay;
                            currentDate = result.AddTicks(time.Ticks);
                            
                        } else if (calendarType == CalendarType.OfficeDays.ToString() && calendarConfiguration.OfficeDaysEnabled()) {
                            var closedRules = new List<DateTime>();
                            var openRules = new List<DateTime>();

                            foreach(CalendarRuleConfiguration rule in calendarConfiguration.Rules())
                            {
                                if(rule.IsOfficeClosed())
                                {
                                    closedRules.Add(rule.Date());
                                }
                                else
                                {
                                    openRules.Add(rule.Date());
                                }
                            }

                            while(count < offsetNumber)
                            {
                                result = result.AddDays(1);
                                var days = ((int)result.DayOfWeek).ToString("d");
                                if(calendarConfiguration.OfficeDaysSelection().Contains(days) || openRules.Contains(result))
                                {
                                    if(!closedRules.Contains(result))
                                    {
                                        count++;
                                    }
                                }
                            }
                            
                            var time = localNow.TimeOfDay;
                            currentDate = result.AddTicks(time.Ticks);
                        } else {
                            // With the calendar feature disabled for the requested calendar type,
                            // the offset is counted in plain days.
                            currentDate = localNow.AddDays(offsetNumber);
                        }
                    }
                    else
                    {
                        object dateOffset = Enum.Parse(typeof(DateOffsetType), dateOffsetType);
                        if (dateOffset is DateOffsetType)
                        {
                            switch ((DateOffsetType)dateOffset)
                            {
                                case DateOffsetType.Day:
                                    currentDate = currentDate.Value.AddDays(offsetNumber);
                                    break;
                                case DateOffsetType.Week:
                                    currentDate = currentDate.Value.AddDays(7 * (offsetNumber));
                                    break;
                                case DateOffsetType.Month:
                                    // AddMonths and AddYears keep the day of the month where the
                                    // target month has it and otherwise use the target month's
                                    // last day.
                                    currentDate = currentDate.Value.AddMonths(offsetNumber);
                                    break;
                                case DateOffsetType.Year:
                                    currentDate = currentDate.Value.AddYears(offsetNumber);
                                    break;
                            }
                        }
                    }

                    var dateOffsetVariableValue = new VariableValue(offsetDateVariable);
                    dateOffsetVariableValue.String(DateHelper.FormatInvariantDateTime(currentDate));

                    resolveAndSetVariable(offsetDateVariable, dateOffsetVariableValue);
                }
            }
        }

        /// <summary>
        /// Stores one part of the Path date. Day gives the weekday name, such as "Monday", rather
        /// than the day of the month; Month gives the month number and Year the year. Nothing is
        /// stored when the date or Part is missing, and a Part that is not a DatePartType name
        /// makes Enum.Parse throw.
        /// </summary>
        private void createDatePartVariable(DatePartVariable datePartVariable)
        {
            var date = ExpressionParser.Parse(datePartVariable.Path()).EvaluateToDateTime(new[] { _entityData });
            if (date != null && !string.IsNullOrEmpty(datePartVariable.Part()))
            {
                var d = date ?? DateTime.Now;
                var result = "";

                object obj = Enum.Parse(typeof(DatePartType), datePartVariable.Part());
                if (obj is DatePartType)
                {
                    switch ((DatePartType)obj)
                    {
                        case DatePartType.Day:
                            result = d.DayOfWeek.ToString();
                            break;
                        case DatePartType.Month:
                            result = d.Month.ToString();
                            break;
                        case DatePartType.Year:
                            result = d.Year.ToStringInvariant();
                            break;
                    }
                }

                var datePartVariableValue = new VariableValue(datePartVariable);
                datePartVariableValue.String(result);

                resolveAndSetVariable(datePartVariable, datePartVariableValue);
            }
        }

        /// <summary>
        /// Value is evaluated once per entity of Entities, or once against _entityData. With no
        /// non-empty values, the result is "1" left-padded with zeros to Padding, so Padding 3
        /// gives "001". Otherwise the highest value's trailing number is incremented, padded to its
        /// old digit count and kept after the value's prefix. Examples: "A-009" and "A-010" give
        /// "A-011", "A-999" gives "A-1000", and "INV" gives "INV01".
        /// </summary>
        protected virtual void createNextSequenceVariable(NextSequenceVariable nextSequenceVariable)
        {
            var integerValue = 0;
            var valueList = new List<string>();
            string valueString = nextSequenceVariable.Value();
            var valueExpression = ExpressionParser.Parse(valueString);
            
            if(!string.IsNullOrEmpty(nextSequenceVariable.Entities()))
            {
                var entityExpression = ExpressionParser.Parse(nextSequenceVariable.Entities());
                var variableEntities = entityExpression.EvaluateToEntity(ExpressionContextAdapter, _entityData);
                valueList = variableEntities.Select(e => valueExpression.EvaluateToString(ExpressionContextAdapter, e)).ToList();
            }
            else
            {
                valueList = new List<string>
                            {
                                valueExpression.EvaluateToString(ExpressionContextAdapter, _entityData)
                            };
            }
            
            string sequence = "";
            if(valueList.Count() == 0 || valueList.All(v => String.IsNullOrEmpty(v)))
            {
                var padding = nextSequenceVariable.Padding();
                sequence = "1".PadLeft(padding, '0');
            }
            else
            {
                // Distinct is needed because ToDictionary throws on duplicate keys; the map holds
                // each value's trailing digits.
                var valueToNumberLookup = valueList
                                          .Distinct()
                                          .ToDictionary(k => k, v => parseSequenceNumber(v));
                
                IOrderedEnumerable<string> sortedValues = null;
                if(nextSequenceVariable.SortType() == SortValueType.Number)
                {
                    // In number order, values without a numeric tail sort as 0.
                    sortedValues = valueList.OrderBy(v => int.TryParse(valueToNumberLookup[v], out integerValue)
                                                                   ? integerValue 
                                                                   : 0);
                }
                else
                {
                    sortedValues = valueList.OrderBy(v => v);
                }
                
                // The last value in ascending order is the highest; OrderBy is stable, so among
                // equal keys the later input value is chosen.
                var lastValue = sortedValues.Last();
                var numberString = valueToNumberLookup[lastValue]??"";
                var number = (int.TryParse(valueToNumberLookup[lastValue], out integerValue))
                             ? integerValue + 1
                             : 1;

                // With no trailing digits, a two-digit counter is appended to the whole value.
                // Otherwise the prefix is everything before the last occurrence of those digits,
                // and a value made only of digits has no prefix, so "0099" gives "0100".
                int paddingLength = numberString.Length == 0 ? 2 : numberString.Length;
                sequence = number.ToStringInvariant().PadLeft(paddingLength, '0');
                if(numberString.Length == 0)
                {
                    sequence = lastValue + sequence;
                }
                else if(lastValue.Length > numberString.Length)
                {
                    sequence = lastValue.Substring(0, lastValue.LastIndexOf(numberString)) + sequence;
                }
            }

            var nextSequenceVariableValue = new VariableValue(nextSequenceVariable);
            nextSequenceVariableValue.String(sequence);

            resolveAndSetVariable(nextSequenceVariable, nextSequenceVariableValue);
        }
        
        /// <summary>
        /// Without Format, the number is stored in invariant form. A Format containing "c" in
        /// either case switches to the project currency's symbol and precision on top of invariant
        /// settings. If formatting throws, the stored string is empty.
        /// </summary>
        private void createFormattedNumber(FormattedNumberVariable formattedNumberVariable)
        {

            decimal var = 0;

            if (parseVariable(formattedNumberVariable, ref var, (string s, ref decimal d) => NumberHelper.TryParseDecimalInvariant(s, out d)))
            {
                var result = "";
                if (string.IsNullOrEmpty(formattedNumberVariable.Format()))
                {
                    result = NumberHelper.ToStringInvariant(var);
                }
                else
                {
                    try
                    {
                        IFormatProvider formatProvider = CultureInfo.InvariantCulture;
                        if(formattedNumberVariable.Format().IndexOf("c", 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {//currency formatting
                            // The invariant NumberFormatInfo is cloned because the shared
                            // invariant instance is read-only; with a currency precision of 2,
                            // format "C" prints two decimals.
                            var currencyDefinition = getProjectCurrencyDefinition(_entityData?.PartitionId() ?? 0);
                            NumberFormatInfo currencyFormatInfo = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                            currencyFormatInfo.CurrencySymbol = currencyDefinition.SymbolWithSpacing();
                            currencyFormatInfo.CurrencyDecimalDigits = currencyDefinition.Precision();
                            formatProvider = currencyFormatInfo;
                        }
                        result = var.ToString(formattedNumberVariable.Format(), formatProvider);
                    }
                    catch { }
                }

                var formattedNumberVariableValue = new VariableValue(formattedNumberVariable);
                formattedNumberVariableValue.String(result);

                resolveAndSetVariable(formattedNumberVariable, formattedNumberVariableValue);
            }
        }
        
        /// <summary>
        /// Always stores a one-element array, whose element is null when nothing was picked, for
        /// example from an empty source or an unparsable index. Nothing is stored when Entities is
        /// empty.
        /// </summary>
        private void createElementVariable(ElementVariable elementVariable)
        {
            if(!string.IsNullOrEmpty(elementVariable.Entities()))
            {
                var expression = ExpressionParser.Parse(elementVariable.Entities());
                var variableEntities = expression.EvaluateToEntity(ExpressionContextAdapter, _entityData);
                var elementVariableValue = new VariableValue(elementVariable);
                EntityData e = null;
                var ordinal = elementVariable.Ordinal();
                switch(ordinal)
                {
                    case Ordinal.First:
                        if (variableEntities != null && variableEntities.Any())
                        {
                            e = variableEntities[0];
                        }
                        break;
                    case Ordinal.Last:
                        if (variableEntities != null && variableEntities.Any())
                        {
                            e = variableEntities[variableEntities.Length - 1];
                        }
                        break;
                    case Ordinal.Index:
                        var indexedElementVariable = (elementVariable as ElementAtVariable);
                        if (indexedElementVariable != null && variableEntities != null && variableEntities.Any())
                        {
                            var d = variableEntities.FirstOrDefault();
                            // The Index expression is evaluated against the first source entity.
                            // An out-of-range index falls back to the first element, so index 5
                            // over three entities picks element 0, while a non-numeric index picks
                            // nothing. Ordinal Index on a variable that is not an
                            // ElementAtVariable also picks nothing.
                            var indexString = indexedElementVariable.Index();
                            string indexValue = null;
                            if (d != null)
                            {
                                indexValue = ExpressionParser.Parse(indexString).EvaluateToString(ExpressionContextAdapter, d);
                            }

                            var index = 0;
                            if (indexValue != null)
                            {
                                if(int.TryParse(indexValue, out index))
                                {
                                    if(index >= 0 && index < variableEntities.Length)
                                    {
                                        e = variableEntities[index];
                                    }
                                    else
                                    {
                                        index = 0;
                                        e = variableEntities[index];
                                    }
                                }
                            }
                        }
                        break;
                }
                
                elementVariableValue.Entities(new []{e});
                resolveAndSetVariable(elementVariable, elementVariableValue);
            }
        }
        
        /// <summary>
        /// The operation is the definition's property name. Entity sets take precedence over lists,
        /// and only Union uses lists. Intersect yields an empty array when either side is empty;
        /// Except keeps the first set when the second is empty and yields an empty array when the
        /// first is. Union returns whichever side is non-empty. Unknown operations, and Union with
        /// neither entities nor lists, store null entities.
        /// </summary>
        private void createSetVariable(SetVariable setVariable)
        {
            EntityData[] setA = null;
            EntityData[] setB = null;
            ListValueDictionaryEntry listA = null;
            ListValueDictionaryEntry listB = null;
     
            if (!string.IsNullOrEmpty(setVariable.FirstEntities()))
            {
                setA = ExpressionParser.Parse(setVariable.FirstEntities()).EvaluateToEntity(ExpressionContextAdapter, _entityData);
            }
       
            if (!string.IsNullOrEmpty(setVariable.SecondEntities()))
            {
                setB = ExpressionParser.Parse(setVariable.SecondEntities()).EvaluateToEntity(ExpressionContextAdapter, _entityData);
            }
        
            if (!string.IsNullOrEmpty(setVariable.FirstList()))
            {
                listA = ExpressionParser.Parse(setVariable.FirstList()).EvaluateToList(_entityData);
            }
       
            if (!string.IsNullOrEmpty(setVariable.SecondList()))
            {
                listB = ExpressionParser.Parse(setVariable.SecondList()).EvaluateToList(_entityData);
            }

            var setOptions = setVariable.Options();
            var setVariableValue = new VariableValue(setVariable);
            EntityData[] variableEntities = null;
            switch(setVariable.Properties.PropertyName)
            {
                case "Union":
                    if (hasEntities(setA) && hasEntities(setB))
                    {
                        // Equality uses EntityDataIdentityEqualityComparer configured with the
                        // Options' Match setting.
                        variableEntities = setA.Union(setB, new EntityDataIdentityEqualityComparer(setOptions.Match())).ToArray();
                    }
                    else if (setA!=null && setA.Length>0 && (setB==null || setB.Length == 0)) {
                        variableEntities = setA;
                    } else if ((setA == null || setA.Length == 0) && setB !=null && setB.Length>0) {
                        variableEntities = setB;
                    } else if(listA != null && listB != null) {
                        // A list union is stored as a ListVariableValue under the set variable's
                        // name through a new ListVariable, so scope handling follows that new
                        // definition rather than setVariable. The method returns before any entity
                        // result is stored.
                        var list = new ListValueDictionaryEntry(
                            listA.GetList().Union(listB.GetList()).ToList());
                        var listVariable = new ListVariable();
                        listVariable.Name(setVariable.Name());
                        resolveAndSetVariable(listVariable, new ListVariableValue(listVariable, list));
                        return;
                    } else if(listA != null && listB == null) {
                        var listVariable = new ListVariable();
                        listVariable.Name(setVariable.Name());
                        resolveAndSetVariable(listVariable, new ListVariableValue(listVariable, listA));
                        return;
                    } else if(listA == null && listB != null) {
                        var listVariable = new ListVariable();
                        listVariable.Name(setVariable.Name());
                        resolveAndSetVariable(listVariable, new ListVariableValue(listVariable, listB));
                        return;
                    }
                    break;
                
                case "Intersect":
                    if (hasEntities(setA) && hasEntities(setB)) 
                    {
                        variableEntities = setA.Intersect(setB, new EntityDataIdentityEqualityComparer(setOptions.Match())).ToArray();    
                    } 
                    else 
                    {
                        if (hasEntities(setA) && !hasEntities(setB)) 
                        {
                            variableEntities = _emptyEntityDataArray;
                        } 
                        else if (!hasEntities(setA) && hasEntities(setB)) 
                        {
                            variableEntities = _emptyEntityDataArray;
                        }
                        else
                        {
                            variableEntities = _emptyEntityDataArray;
                        }
                    }
                    break;
                
                case "Except":
                    if (hasEntities(setA) && hasEntities(setB)) 
                    {
                        variableEntities = setA.Except(setB, new EntityDataIdentityEqualityComparer(setOptions.Match())).ToArray();    
                    } 
                    else 
                    {
                        if (hasEntities(setA) && !hasEntities(setB)) 
                        {
                            variableEntities = setA;
                        } 
                        else if (!hasEntities(setA) && hasEntities(setB)) 
                        {
                            variableEntities = _emptyEntityDataArray;
                        } 
                        else 
                        {
                            variableEntities = _emptyEntityDataArray;
                        }
                    }
                    break;
                    
                default:
                    break;
            }
            setVariableValue.Entities(variableEntities);

            resolveAndSetVariable(setVariable, setVariableValue);
        }
        
        /// <summary>
        /// Performs a double lookup: Value must parse as a variable expression, its text is taken
        /// as another variable's name, and that variable's value is stored. Example: if Value
        /// refers to a variable holding "Total", the result is the value of Total. Other expression
        /// types store nothing.
        /// </summary>
        private void createResolveValueVariable(ResolveValueVariable resolveValueVariable)
        {
            var valueExpression = ExpressionParser.Parse(resolveValueVariable.Value());
            if(valueExpression.Type == ParsedExpressionType.Variable)
            {
                var variableName = valueExpression.EvaluateToString(ExpressionContextAdapter, _entityData);
                var resolveValueString = ExpressionParser.Parse("{variable:" + variableName + "}", new AttributeFormatter(true)).EvaluateToString(ExpressionContextAdapter, _entityData);
                var resolveValueVariableValue = new VariableValue(resolveValueVariable);
                resolveValueVariableValue.String(resolveValueString);

                resolveAndSetVariable(resolveValueVariable, resolveValueVariableValue);
            }
        }
       
        /// <summary>
        /// Variable kinds implemented by subclasses; GenerateInto dispatches to them just like the
        /// private create methods.
        /// </summary>
        protected abstract void createReferenceEvaluationVariable(ReferenceEvaluationVariable referenceEvaluationVariable);
        protected abstract void createCost(CostVariable costVariable);
        protected abstract void createFormattedCurrency(FormattedCurrencyVariable formattedCurrencyVariable);
        protected abstract void createRoundCurrencyVariable(RoundCurrencyVariable roundCurrencyVariable);
        protected abstract void createSmartStringVariable(SmartStringVariable smartStringVariable);
        protected abstract void createCurrencyRateVariable(CurrencyRateVariable currencyRateVariable);
        protected abstract void createConfigurationVariable(ConfigurationVariable configurationVariable);

        /// <summary>
        /// Evaluates Value with AttributeFormatter(true) against _entityData and returns the
        /// parser's result; callers act only on true.
        /// </summary>
        protected bool parseVariable<T>(Variable variable, ref T value, Parse<T> parser)
        {
            var valueString = ExpressionParser.Parse(variable.Value(), new AttributeFormatter(true)).EvaluateToString(ExpressionContextAdapter, _entityData);
            return parser(valueString, ref value);
        }

        /// <summary>
        /// Both operands are evaluated, defaulted and parsed; the second parse runs only when the
        /// first succeeds, and a false result means neither operand should be used.
        /// </summary>
        protected bool parseMath<T>(MathVariable mathVariable, ref T value, ref T to, Parse<T> parser)
        {
            var valueString = ExpressionParser.Parse(mathVariable.Value(), new AttributeFormatter(true)).EvaluateToString(ExpressionContextAdapter, _entityData);
            var toString = ExpressionParser.Parse(mathVariable.To(), new AttributeFormatter(true)).EvaluateToString(ExpressionContextAdapter, _entityData);

            valueString = evaluateMathArgumentDefault<T>(mathVariable, valueString);
            toString = evaluateMathArgumentDefault<T>(mathVariable, toString);
            
            return parser(valueString, ref value) && parser(toString, ref to);
        }

        /// <summary>
        /// Only DefaultZero changes anything: an empty or null operand becomes "0", so an add with
        /// Value "" and To "5" gives 5. Any other behaviour passes the empty text on to the parser.
        /// </summary>
        private string evaluateMathArgumentDefault<T>(MathVariable mathVariable, string argumentValue)
        {
            // for backwards-compat,
            // if it's not defined assume 0
            if(mathVariable.EmptyArgumentBehavior() == EmptyArgumentBehavior.DefaultZero && 
               string.IsNullOrEmpty(argumentValue))
            {
                return "0";
            }
           
            return argumentValue;
        }

        /// <summary>
        /// On an empty expression or an unparsable result, value is set to defaultValue and false
        /// is returned, so callers can pass their current value as the default.
        /// </summary>
        private bool parseIntegerExpression(string expression, out long value, long defaultValue = 0)
        {
            if(!string.IsNullOrEmpty(expression))
            {
                var valueString = ExpressionParser.Parse(expression, new AttributeFormatter(true)).EvaluateToString(ExpressionContextAdapter, _entityData);
                if(NumberHelper.TryParseLongInvariant(valueString, out value))
                {
                    return true;
                }
            }
            value = defaultValue;
            return false;
        }
        
        /// <summary>
        /// Applies the same defaulting rule as evaluateMathArgumentDefault, read from the formula's
        /// Expression; a null Expression means no defaulting.
        /// </summary>
        protected string evaluateFormulaArgumentDefault(FormulaVariable variable, string argumentValue)
        {
            // for backwards-compat,
            // if it's not defined assume 0
            if(variable.Expression()?.EmptyArgumentBehavior() == EmptyArgumentBehavior.DefaultZero &&
               string.IsNullOrEmpty(argumentValue))
            {
                return "0";
            }
           
            return argumentValue;
        }
        
        /// <summary>
        /// True only for a non-null array with at least one element.
        /// </summary>
        protected bool hasEntities(EntityData[] entityDatas)
        {
            return (entityDatas != null && entityDatas.Any());
        }

        /// <summary>
        /// Returns the digits after the last non-digit character. Examples: "AB-12" gives "12";
        /// "0099" has no non-digit, so the search returns '\0' and the whole "0099" is kept; "X12X"
        /// gives "". Null or empty input gives "".
        /// </summary>
        protected string parseSequenceNumber(string value)
        {
            if(!string.IsNullOrEmpty(value))
            {
                char lastChar = value.LastOrDefault(c => !Char.IsDigit(c));
                if(lastChar != 0)
                {
                    value = value.Substring(value.LastIndexOf(lastChar) + 1);
                }
                return value;
            }
            return "";
        }

        /// <summary>
        /// Rewrites a condition tree in place by evaluating its expressions against _entityData.
        /// Text-matching data conditions keep their value literal, In and NotIn evaluate Values,
        /// and other data conditions evaluate Value. Link conditions evaluate FromEntityRange and
        /// ToEntityRange only when wrapped in braces, and any other condition recurses into its
        /// children. Callers here pass conditions built from cloned properties, so stored
        /// definitions keep their expressions.
        /// </summary>
        protected void prepareCondition(Condition condition)
        {
            if(condition is DataCondition)
            {
                var dataCondition = condition as DataCondition;
                switch(dataCondition.ConditionType())
                {
                    case DataConditionType.Contains:
                    case DataConditionType.DoesNotContain:
                    case DataConditionType.StartsWith:
                    case DataConditionType.NotStartsWith:
                        break;
                    case DataConditionType.In:
                    case DataConditionType.NotIn:
                        dataCondition.Values(ExpressionParser.Parse(dataCondition.Values()).EvaluateToString(ExpressionContextAdapter, _entityData));
                        break;
                    default:
                        dataCondition.Value(ExpressionParser.Parse(dataCondition.Value()).EvaluateToString(ExpressionContextAdapter, _entityData));
                        break;
                }
            }
            else if(condition is LinkCondition)
            {
                var linkCondition = condition as LinkCondition;
                var range = linkCondition.Properties.String("FromEntityRange");
                if(range != null && range.StartsWith("{") && range.EndsWith("}"))
                {
                    linkCondition.Properties.String("FromEntityRange", ExpressionParser.Parse(range).EvaluateToString(ExpressionContextAdapter, _entityData));
                }
                range = linkCondition.Properties.String("ToEntityRange");
                if(range != null && range.StartsWith("{") && range.EndsWith("}"))
                {
                    linkCondition.Properties.String("ToEntityRange", ExpressionParser.Parse(range).EvaluateToString(ExpressionContextAdapter, _entityData));
                }
            }
            else if(condition.Any())
            {
                foreach(var childCondition in condition)
                {
                    prepareCondition(childCondition);
                }
            }
        }
        
        /// <summary>
        /// Default currency for createFormattedNumber's currency formatting; a subclass can
        /// override it to return the partition's currency.
        /// </summary>
        protected virtual CurrencyDefinition getProjectCurrencyDefinition(long partitionId)
        {
            return CurrencyDefinition.Default();
        }
        
        /// <summary>
        /// Asks the thread's RuntimeContext first and falls back to the HubInstance; the result is
        /// null when neither context exists or neither yields a definition.
        /// </summary>
        protected CurrencyDefinition getCurrencyDefinition(string currencyCode)
        {
            return ThreadContext<RuntimeContext>.Current?.GetCurrencyDefinition(currencyCode) ?? ThreadContext<HubInstance>.Current?.GetCurrencyDefinition(currencyCode);
        }

        /// <summary>
        /// Id lookups used by createEntities for FindParents and FindChildren; their results become
        /// the entity range in resolveEntities.
        /// </summary>
        protected abstract long[] getParentEntityIds(long entityId);
        protected abstract long[] getChildEntityIds(long entityId);
        protected abstract long[] getChildEntityIds(IEnumerable<long> entityIds);

        /// <summary>
        /// Supplies the job-site and office day rules that createDateDiff and
        /// createOffsetDateVariable count with.
        /// </summary>
        protected abstract CalendarConfiguration getCalendarConfiguration(long partitionId);
        /// <summary>
        /// Called by GenerateInto for each VariableSetVariable.
        /// </summary>
        protected abstract void createVariableSet(VariableSetVariable variableSetVariable);
    }
}
