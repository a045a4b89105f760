/*
 * Keeps named variable values for directive runs and answers lookups from them, falling back for
 * many lookups to the earlier context chained in _previous, so a name set here shadows the same
 * name further back. Values arrive in bulk from an IVariableGenerator or through the Create
 * methods, and each write replaces any local entry of the same name. Typed resolvers parse the
 * stored string form. The plain Resolve variants return defaults such as 0, false or an empty
 * string, while the Try variants report success. Dictionary and list lookups, Guid parsing and
 * most type checks look at this store only.
 */
using System.Text;

namespace alnevan.galnelio.hub.directive.variable;

using System;
using condition;
using System.Collections.Generic;
using System.Linq;
using entityevents;
using threading;
using alnevan.galnelio.entity.data;
using definition.directive;
using utility;
using IRuntimeDirectiveContext = context.IRuntimeDirectiveContext;

public class VariableStore : condition.VariableContext
    {
        /// <summary>
        /// Holds only this scope's variables; lookups reach earlier scopes through _previous
        /// instead of copying their entries here.
        /// </summary>
        private Dictionary<string, VariableValue> _values;

        public VariableStore()
        {
            _values = new Dictionary<string, VariableValue>();
        }

        /// <summary>
        /// Returns null when no directive is given or when running the handler throws. In the
        /// failure case the new store is disposed first, so the caller never receives a partly
        /// built store.
        /// </summary>
        public static VariableStore ConditionallyCreate(IRuntimeDirectiveContext context, VariablesDirective variables)
        {
            VariableStore variableStore = null;

            if (variables != null)
            {
                try
                {
                    variableStore = new VariableStore();
                    VariablesHandler variablesHandler = new VariablesHandler(variables, null);
                    variablesHandler.Handle(context);
                }
                catch
                {
                    if (variableStore != null)
                    {
                        variableStore.Dispose();
                    }

                    variableStore = null;
                }
            }

            return variableStore;
        }

        public override void CreateVariables(IVariableGenerator variableGenerator)
        {
            // The generator receives this store's own dictionary to fill, so generated variables
            // land in this scope and not in _previous.
            variableGenerator.GenerateInto(_values);
        }

        public override void CreateEntitiesVariable(string name, entity.EntityData[] entities)
        {
            VariableValue variableValue = new VariableValue(null);
            variableValue.Entities(entities);
            // Assigning through the indexer replaces a local variable of the same name whatever
            // its kind. For example, creating a data variable "x" after an entities variable "x"
            // leaves only the string.
            _values[name] = variableValue;
        }

        public override void CreateEntityDataMetadataVariable(string name, EntityDataMetadata[] entityMetadata)
        {
            VariableValue variableValue = new VariableValue(null);
            variableValue.EntityDataMetadatas(entityMetadata);
            _values[name] = variableValue;
        }

        public override void CreateDataVariable(string name, string value)
        {
            VariableValue variableValue = new VariableValue(null);
            variableValue.String(value);
            _values[name] = variableValue;
        }

        public override void CreateDictionaryVariable(string name, DictionaryValueDictionaryEntry dictionary)
        {
            // Dictionary and list variables are stored as VariableValue subclasses, so
            // IsDictionary, IsList and the matching resolvers recognise them by type.
            DictionaryVariableValue dictionaryVariableValue = new DictionaryVariableValue(null, dictionary);
            _values[name] = dictionaryVariableValue;
        }

        public override void CreateListVariable(string name, ListValueDictionaryEntry list)
        {
            ListVariableValue listVariableValue = new ListVariableValue(null, list);
            _values[name] = listVariableValue;
        }

        public override Dictionary<string, VariableValue> DumpValues(Dictionary<string, VariableValue> valueDictionary = null, bool recursive = true)
        {
            // A dictionary passed in by the caller is reused, so each recursive call adds to the
            // same result.
            valueDictionary = valueDictionary ?? new Dictionary<string, VariableValue>();

            foreach (var v in _values)
            {
                // Existing keys are kept, so the nearest scope wins. With x=1 here and x=2, y=3 in
                // _previous the result is x=1, y=3; keys already in a passed-in dictionary also
                // survive.
                if (valueDictionary.ContainsKey(v.Key) == false)
                {
                    valueDictionary[v.Key] = v.Value;
                }
            }
            // With recursive false, only this scope's values are added.
            if (recursive)
            {
                _previous?.DumpValues(valueDictionary, recursive);
            }
            return valueDictionary;
        }

        public override IEnumerable<VariableInfo> Dump()
        {
            List<VariableInfo> variableInfos = new List<VariableInfo>();

            foreach (var kvp in _values)
            {
                string key = kvp.Key;
                // The string form is the default text. The checks below replace it in turn, so
                // when several representations exist the last match wins: dictionary over metadata
                // over entities.
                string value = kvp.Value.String();
                
                
                if (kvp.Value.Entities() != null)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    foreach (entity.EntityData entity in kvp.Value.Entities())
                    {
                        stringBuilder.AppendLine(entity.ToString(true, 0));
                    }
                    value = stringBuilder.ToString();
                }

                if (kvp.Value.EntityDataMetadatas() != null)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    foreach (EntityDataMetadata entityDataMetadata in kvp.Value.EntityDataMetadatas())
                    {
                        // Each metadata entry is printed through the entity data it wraps, one
                        // line per entry.
                        stringBuilder.AppendLine(entityDataMetadata.EntityData.ToString(true, 0));
                    }
                    value = stringBuilder.ToString();
                }

                if (kvp.Value is DictionaryVariableValue)
                {
                    DictionaryValueDictionaryEntry dictionaryValueDictionaryEntry = ((DictionaryVariableValue)kvp.Value).ValueDictionary;
                    if (dictionaryValueDictionaryEntry != null)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        foreach (var itemValue in dictionaryValueDictionaryEntry.GetItemValues())
                        {
                            // Each dictionary item becomes a tab-indented "key:value" line.
                            stringBuilder.AppendLine($"\t{itemValue.Key}:{itemValue.Value}");
                        }
                        value = stringBuilder.ToString();
                    }
                }
                
                var variableInfo = new VariableInfo();
                variableInfo.Name(key);
                variableInfo.Value(value);
                variableInfos.Add(variableInfo);
            }

            // Earlier scopes are dumped after the local one, and their entries are added only for
            // names not yet listed, so a shadowed variable appears once with its nearest value.
            // The name check scans the whole list for each entry.
            if (_previous != null)
            {
                foreach (VariableInfo variableInfo in _previous.Dump())
                {
                    if (variableInfos.Any(v => v.Name() == variableInfo.Name()) == false)
                    {
                        variableInfos.Add(variableInfo);
                    }
                }
            }
            
            return variableInfos;
        }

        /// <summary>
        /// Searches this scope and then walks the _previous chain; the result is null only when no
        /// scope defines the name.
        /// </summary>
        public override VariableValue Resolve(string name)
        {
            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                return variableValue;
            }

            if (_previous != null)
            {
                return _previous.Resolve(name);
            }

            return null;
        }

        public override entity.EntityData[] ResolveToEntity(string name)
        {
            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                // A name found locally is answered from this scope alone, whatever kind of value
                // it holds; only a name missing here is passed down the chain.
                return variableValue.Entities();
            }

            if (_previous != null)
            {
                return _previous.ResolveToEntity(name);
            }

            // When no scope defines the name, the result is an empty array rather than null.
            return new entity.EntityData[0];
        }

        public override EntityDataMetadata[] ResolveToEntityDataMetadata(string name)
        {
            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                return variableValue.EntityDataMetadatas();
            }

            if (_previous != null)
            {
                return _previous.ResolveToEntityDataMetadata(name);
            }

            return new EntityDataMetadata[0];
        }

        public override string ResolveToString(string name)
        {
            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                return variableValue.String();
            }

            if (_previous != null)
            {
                return _previous.ResolveToString(name);
            }

            // An unknown name yields an empty string, so an unset variable and an empty one read
            // the same.
            return "";
        }

        public override DictionaryValueDictionaryEntry ResolveToDictionary(string name)
        {
            DictionaryValueDictionaryEntry dictionaryValueDictionaryEntry = null;

            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                // The as-cast gives null for a local value that is not a dictionary, and unlike
                // Resolve this method does not consult _previous.
                dictionaryValueDictionaryEntry = (variableValue as DictionaryVariableValue)?.ValueDictionary;
            }

            return dictionaryValueDictionaryEntry;
        }

        public override ListValueDictionaryEntry ResolveToList(string name)
        {
            ListValueDictionaryEntry listValueDictionaryEntry = null;

            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                // Follows the same rules as ResolveToDictionary: only this scope is searched, and
                // the result is null for a missing or non-list value.
                listValueDictionaryEntry = (variableValue as ListVariableValue)?.ValueList;
            }

            return listValueDictionaryEntry;
        }

        public override bool IsDictionary(string name)
        {
            bool isDictionary = false;
            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                // The type test applies only to this scope's entry, so a name defined only in an
                // earlier scope reports false.
                isDictionary = variableValue is DictionaryVariableValue;
            }

            return isDictionary;
        }

        public override bool IsList(string name)
        {
            bool isList = false;
            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                isList = variableValue is ListVariableValue;
            }

            return isList;
        }

        public override bool IsCurrency(string name)
        {
            bool isCurrency = false;
            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                // Currency is decided by the value's DataType, not by parsing its text.
                isCurrency = variableValue.DataType() == alnevan.galnelio.entity.EntityAttributeDataType.Currency;
            }

            return isCurrency;
        }

        public override bool IsEntity(string name, bool resolve = false)
        {
            bool isEntity = false;

            // With resolve false only this scope is checked; with resolve true the lookup goes
            // through Resolve and so also reaches earlier scopes.
            if (resolve == false)
            {
                VariableValue variableValue = null;
                if (_values.TryGetValue(name, out variableValue))
                {
                    isEntity = variableValue.DataType() == alnevan.galnelio.entity.EntityAttributeDataType.Entity;
                }
            }
            
            if (resolve == true)
            {
                VariableValue variableValue = Resolve(name);
                if (variableValue != null)
                {
                    isEntity = variableValue.DataType() == alnevan.galnelio.entity.EntityAttributeDataType.Entity;
                }
            }
            return isEntity;
        }

        public override decimal ResolveToDecimal(string name)
        {
            // A missing and an unparsable value both give 0, so callers that must tell them apart
            // use TryResolveToDecimal.
            if (TryResolveToDecimal(name, out decimal? decimalValue))
            {
                return decimalValue.Value;
            }

            return 0;
        }

        public override bool TryResolveToDecimal(string name, out decimal? decimalValue)
        {
            decimalValue = null;

            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                // A local value that does not parse, such as "abc", does not end the search:
                // control falls through to _previous, which may still supply a number.
                if (NumberHelper.TryParseDecimalInvariant(variableValue?.String(), out decimal parsed))
                {
                    decimalValue = parsed;
                    return true;
                }
            }

            if (_previous != null)
            {
                return _previous.TryResolveToDecimal(name, out decimalValue);
            }

            return false;
        }

        public override bool ResolveToBoolean(string name)
        {
            if (TryResolveToBoolean(name, out bool? boolean))
            {
                return boolean.Value;
            }

            // False is returned both for an explicit false and for a missing or unparsable value.
            return false;
        }

        public override bool TryResolveToBoolean(string name, out bool? boolean)
        {
            boolean = null;

            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                // bool.TryParse accepts only "true" or "false", ignoring letter case; "1" or "yes"
                // fail and the search moves on to _previous.
                if (bool.TryParse(variableValue?.String(), out bool outBoolean))
                {
                    boolean = outBoolean;
                    return true;
                }
            }

            if (_previous != null)
            {
                return _previous.TryResolveToBoolean(name, out boolean);
            }

            return false;
        }

        public override long ResolveToInteger(string name)
        {
            if (TryResolveToInteger(name, out long? longValue))
            {
                return longValue.Value;
            }

            return 0;
        }

        public override bool TryResolveToInteger(string name, out long? longValue)
        {
            longValue = null;
            VariableValue variableValue = null;
            bool hasValue = _values.TryGetValue(name, out variableValue);
            // The string is read once and used by both parse attempts below; it is null when the
            // name is not local.
            string variableString = variableValue?.String();

            if (hasValue && NumberHelper.TryParseLongInvariant(variableString, out long parsedLong))
            {
                longValue = parsedLong;
                return true;
            }

            // This branch accepts whole numbers written with a fraction. For example, "3.0" fails
            // the long parse, parses as decimal 3.0, floors to 3 and is accepted. "2.5" floors to
            // 2, which differs, so the method returns false without asking _previous.
            if (hasValue && NumberHelper.TryParseDecimalInvariant(variableString, out decimal parsedDecimal))
            {
                decimal truncatedDecimal = Math.Floor(parsedDecimal);
                if (parsedDecimal == truncatedDecimal)
                {
                    // The decimal-to-long cast throws OverflowException for whole values outside
                    // the long range.
                    longValue = (long)truncatedDecimal;
                    return true;
                }
            }
            else if (_previous != null)
            {
                // The chain is consulted when the name is not local or when its text is not a
                // number at all.
                return _previous.TryResolveToInteger(name, out longValue);
            }

            return false;
        }

        public override Guid ResolveToGuid(string name)
        {
            if (TryResolveToGuid(name, out Guid? guid))
            {
                return guid.Value;
            }

            // Guid.Empty stands for both a missing and an unparsable value.
            return Guid.Empty;
        }

        public override bool TryResolveToGuid(string name, out Guid? guid)
        {
            guid = null;

            VariableValue variableValue = null;
            // Only this scope is searched. A null or malformed string makes Guid.Parse throw, and
            // the exception is swallowed so the method simply returns false.
            if (_values.TryGetValue(name, out variableValue))
            {
                try
                {
                    guid = Guid.Parse(variableValue?.String());
                    return true;
                }
                catch
                {
                    // ignored
                }
            }

            return false;
        }

        public override DateTime ResolveToDateTime(string name)
        {
            if (TryResolveToDateTime(name, out DateTime? dateTime))
            {
                return dateTime.Value;
            }

            // DateTime.MinValue marks a missing or unparsable value.
            return DateTime.MinValue;
        }

        public override bool TryResolveToDateTime(string name, out DateTime? dateTime)
        {
            dateTime = null;

            VariableValue variableValue = null;
            if (_values.TryGetValue(name, out variableValue))
            {
                if (DateHelper.TryParseInvariantDateTime(variableValue?.String(), out DateTime value))
                {
                    dateTime = value;
                    return true;
                }
            }

            if(_previous != null)
            {
                // A local value that fails to parse still lets an earlier scope supply the date.
                if (_previous.TryResolveToDateTime(name, out DateTime? previousDateTime))
                {
                    dateTime = previousDateTime;
                    return true;
                }
            }

            return false;
        }
    }
