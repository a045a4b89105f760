/*
 * Records diagnostics for a server call into a ServerDiagnostics that is created lazily and exists
 * only when the context was enabled at construction. Callers report events such as queries,
 * persists, fills, item iterations, cache hits and misses, log lines, operations and variable
 * values. Each reporting method checks IsEnabled first, and cache counts also need IncludeCache
 * and an internal user. Directive must be called before Persist, because Persist reads the
 * definition of the directive stored last. Variable values are rendered to strings and appended to
 * VariableLog.
 */
namespace alnevan.galnelio.diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using hub.condition;
    using hub.definition.directive;
    using hub.entityevents;
    using hub.query;
    using property;

    public class ServerDiagnosticsContext
    {
        private bool _isInternalUser;
        
        private ServerDiagnostics _diagnostics;
        private Directive _lastDirective;

        public bool IsEnabled { get; private set; }

        public bool IncludeCache { get; private set; }

        public HashSet<string> VariableNameFilter { get; set; }

        public ServerDiagnostics Diagnostics
        {
            get
            {
                // When disabled the getter returns null, so the methods below check IsEnabled
                // before dereferencing it.
                if (IsEnabled)
                {
                    // Created on the first enabled read and reused after that.
                    _diagnostics = _diagnostics ?? new ServerDiagnostics();
                    return _diagnostics;
                }
                return null;
            }

        }

        public ServerDiagnosticsContext(bool isEnabled, ServerDiagnosticsOptions diagnosticsOptions = null, bool isInternalUser = false)
        {
            _isInternalUser = isInternalUser;
            IsEnabled = isEnabled;
            if(isEnabled)
            {
                // The filter is parsed only when enabled: spaces are removed and the text is split
                // on commas, so "a, b" becomes {"a","b"}. Without a filter string
                // VariableNameFilter stays null, which VariableValue treats as allowing every
                // name.
                if (!string.IsNullOrEmpty(diagnosticsOptions?.VariableNameFilter))
                {
                    VariableNameFilter = new HashSet<string>(diagnosticsOptions.VariableNameFilter.Replace(" ", "").Split(','));
                }
                // Null options leave IncludeCache false.
                IncludeCache = diagnosticsOptions?.IncludeCache ?? false;
            }
        }

        // We save the last directive so that we can include is on the Persist
        public void Directive(Directive directive)
        {
            // Overwrites any earlier directive; Persist uses whichever was stored last, or a null
            // definition if none was stored.
            _lastDirective = directive;
        }

        public void Query(Query query, int elapsed)
        {
            if (IsEnabled && query != null)
            {
                // The entry holds the elapsed time and the query's definition, with no count.
                Diagnostics.QueryDurations.Add(new ServerDiagnosticsEntry(elapsed, null, query.Definition));
            }
        }

        public void Persist(int elapsed, int entityCount)
        {
            if (IsEnabled)
            {
                // The entry holds the elapsed time, the entity count and the definition of the
                // last stored directive.
                Diagnostics.Persists.Add(new ServerDiagnosticsEntry(elapsed, entityCount, _lastDirective?.Definition));
            }
        }

        public void Fill(string entityDefName)
        {
            if (IsEnabled)
            {
                incrementCount(Diagnostics.FillCounts, entityDefName);
            }
        }

        public void ItemsIterate(Propertied directive, int iterationCount, int duration)
        {
            if (IsEnabled)
            {
                // Totals are keyed by definition, so repeated iterations accumulate: 3 items in 10
                // ms and then 2 in 5 ms give Count 5 and Duration 15.
                string definition = directive.Definition;
                incrementCountAndDuration(Diagnostics.ItemsIterateCumulativeTotals, definition, iterationCount, duration);
            }
        }

        public void CacheHit(string key)
        {
            if (IsEnabled && IncludeCache && _isInternalUser)
            {
                // Null keys are skipped because a Dictionary key cannot be null.
                if (key != null)
                {
                    incrementCount(Diagnostics.SynchronizedCacheHits, key);
                }
            }
        }

        public void CacheMiss(string key)
        {
            if (IsEnabled && IncludeCache && _isInternalUser)
            {
                if (key != null)
                {
                    incrementCount(Diagnostics.SynchronizedCacheMisses, key);
                }
            }
        }

        public void Log(string value)
        {
            if (IsEnabled && !string.IsNullOrEmpty(value))
            {
                // The check is strictly greater-than, so with MaxLogEntries 100 a value is still
                // added at Count 100, the list reaches 101 entries, and later values are dropped
                // without notice.
                if (Diagnostics.Log.Count() > Diagnostics.MaxLogEntries)
                {
                    return;
                }

                Diagnostics.Log.Add(value);
            }
        }

        public void Operation(string operationName, string operationDetail, int serverTimeMilliseconds)
        {
            if (IsEnabled)
            {
                // An operation "Load" with detail "X" gives "Load-X"; later calls overwrite both
                // fields.
                Diagnostics.Operation = operationName + "-" + operationDetail;
                Diagnostics.ServerTimeMilliseconds = serverTimeMilliseconds;
            }
        }

        public void VariableValues(VariableContext variableContext)
        {
            if (IsEnabled && variableContext != null)
            {
                var variableValues = variableContext.DumpValues(null, true);
                foreach (KeyValuePair<string, VariableValue> keyValuePair in variableValues)
                {
                    // Each dumped pair goes straight to setVariableValue, without passing through
                    // VariableNameFilter.
                    setVariableValue(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }

        public string VariableValue(string name, VariableValue variableValue)
        {
            if (IsEnabled)
            {
                // A null filter lets every name through; otherwise only listed names are recorded.
                // Null is returned for names that are filtered out and when disabled.
                if (VariableNameFilter?.Contains(name) ?? true)
                {
                    return setVariableValue(name, variableValue);
                }
            }

            return null;
        }

        private string setVariableValue(string name, VariableValue variableValue)
        {
            // The cap is checked once per call before any add, with the same strict greater-than
            // as Log; a null Diagnostics means diagnostics are disabled.
            if (Diagnostics == null || Diagnostics.VariableLog.Count() > Diagnostics.MaxVariableEntries)
            {
                return null;
            }

            // The default text is the value's string form; the branches below replace it for
            // entity lists and metadata lists, and return early for dictionaries.
            var value = variableValue?.String();

            if (variableValue?.Entities() != null)
            {
                var ids = string.Join(",", variableValue.Entities().Select(o => o?.Id()));
                // Entities with ids 4 and 7 give "Entities[2] {4,7}"; a null entity leaves an
                // empty slot between the commas.
                value = $"Entities[{variableValue.Entities()?.Count()}] {{{ids}}}";
            }
            else if (variableValue?.EntityDataMetadatas() != null)
            {
                // Metadata without entity data is shown as id 0.
                var ids = string.Join(",", variableValue.EntityDataMetadatas().Select(o => o.EntityData?.Id() ?? 0));
                value = $"EntityDataMetadata[{variableValue.EntityDataMetadatas()?.Count()}] {{{ids}}}";
            }
            else if (variableValue is DictionaryVariableValue)
            {
                var dictionary = ((DictionaryVariableValue)variableValue).ValueDictionary;
                foreach(var kvp in dictionary.GetItemValues())
                {
                    // Each dictionary item is logged separately under "name:key", with a null
                    // value logged as an empty string; the method then returns the summary
                    // "Dictionary[n]" without logging an entry under the bare name.
                    Diagnostics.VariableLog.Add(new KeyValuePair<string, string>($"{name}:{kvp.Key}", kvp.Value?.GetStringValue() ?? ""));
                }
                return $"Dictionary[{dictionary.GetItemValues().Count}]";
            }
            else if (value == string.Empty)
            {
                // An empty string is kept only when the property name of the value's definition is
                // "Data"; otherwise it becomes null and is logged as "NULL".
                if (variableValue.Definition.Properties.PropertyName != "Data")
                {
                    value = null;
                }
            }

            // Null from any path is logged as the text "NULL".
            value = value == null ? "NULL" : value;

            Diagnostics.VariableLog.Add(new KeyValuePair<string, string>(name, value));

            return value;
        }

        private static void incrementCount(Dictionary<string, int> countDictionary, string key, int value = 1)
        {
            // Adds value to an existing count, or starts the key at value, which defaults to 1.
            if (countDictionary.TryGetValue(key, out int count))
            {
                countDictionary[key] = count + value;
            }
            else
            {
                countDictionary[key] = value;
            }
        }

        private static void incrementCountAndDuration(Dictionary<string, ServerDiagnosticsEntry> dictionary, string key, int count, int duration)
        {
            // ServerDiagnosticsEntry is a class, so changing the fetched entry updates the stored
            // one in place without writing it back.
            if (dictionary.TryGetValue(key, out ServerDiagnosticsEntry entryCountDuration))
            {
                entryCountDuration.Count = entryCountDuration.Count + count;
                entryCountDuration.Duration = entryCountDuration.Duration + duration;
            }
            else
            {
                dictionary[key] = new ServerDiagnosticsEntry {  Count = count, Duration = duration };
            }
        }
    }
}
