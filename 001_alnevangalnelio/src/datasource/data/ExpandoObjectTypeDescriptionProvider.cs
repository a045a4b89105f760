/*
 * Supplies type descriptors for ExpandoObject instances. When an instance is a dictionary with an
 * "entityDef" key, it finds that entity's schema in the collection registered for the instance's
 * ScopeId, builds an ExpandoObjectTypeDescriptor from it and caches the descriptor per scope. Any
 * other case falls back to ExpandoObject's default descriptor. A scope must be registered with
 * AddSchemaCollection before its instances resolve to schema descriptors, and DisposeScope forgets
 * it again. All static state is read and written under one lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using alnevan.galnelio.datasource.schema;

namespace alnevan.galnelio.datasource.data
{
    public class ExpandoObjectTypeDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// One lock guards both static dictionaries, because GetTypeDescriptor, AddSchemaCollection
        /// and DisposeScope may run on different threads.
        /// </summary>
        private static readonly object _lockObject = new object();
        /// <summary>
        /// Passed to the base class, so every unmatched instance gets ExpandoObject's standard
        /// descriptor.
        /// </summary>
        private static readonly TypeDescriptionProvider _default = TypeDescriptor.GetProvider(typeof(ExpandoObject));

        private const string _globalScopeKey = "::GLOBAL::";
        private const string _propertyNameEntityDef = "entityDef";
        private const string _propertyNameScopeId = "ScopeId";

        /// <summary>
        /// Maps a scope id to entity definition names and their built descriptors; an inner
        /// dictionary exists only for scopes registered through AddSchemaCollection.
        /// </summary>
        private static IDictionary<string, IDictionary<string, ICustomTypeDescriptor>> _scopedDescriptors = new Dictionary<string, IDictionary<string, ICustomTypeDescriptor>>();

        private static IDictionary<string, EntitySchemaCollection> _scopedSchemaCollections = new Dictionary<string, EntitySchemaCollection>();

        public ExpandoObjectTypeDescriptionProvider()
            : base(_default)
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            var scopeId = _globalScopeKey;
            // Starts as the default descriptor, so every miss below returns it unchanged.
            var result = base.GetTypeDescriptor(objectType, instance);

            // Placeholder rows created by ExpandoObjectSource set both entityDef and ScopeId;
            // instances without entityDef keep the default descriptor.
            if (instance is IDictionary<string, object> dictionary && dictionary.TryGetValue(_propertyNameEntityDef, out object entityDef))
            {
                var entityDefName = entityDef as string;
                if (dictionary[_propertyNameScopeId] is string currentScopeId)
                {
                    scopeId = currentScopeId;
                }

                // The check-then-add runs under the lock so two threads cannot both Add the same
                // name, which would throw.
                lock (_lockObject)
                {
                    if (_scopedDescriptors.TryGetValue(scopeId, out IDictionary<string, ICustomTypeDescriptor> descriptorsById))
                    {
                        if (descriptorsById.TryGetValue(entityDefName, out ICustomTypeDescriptor cachedDescriptor))
                        {
                            result = cachedDescriptor;
                        }
                        else
                        {
                            // If the scope has no schema collection or the entity is not in it,
                            // nothing is cached and the same lookup repeats on the next call.
                            if (_scopedSchemaCollections.TryGetValue(scopeId, out EntitySchemaCollection schemaCollection))
                            {
                                if (schemaCollection.TryGetValue(entityDefName, out EntitySchema schema))
                                {
                                    result = new ExpandoObjectTypeDescriptor(schema);
                                    // Cached so all rows of one entity share a descriptor and its
                                    // lazily built property collection.
                                    descriptorsById.Add(entityDefName, result);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        public static void AddSchemaCollection(string scopeId, EntitySchemaCollection schemaCollection)
        {
            // A null collection is ignored and leaves any earlier registration for the scope in
            // place.
            if (schemaCollection != null)
            {
                lock (_lockObject)
                {
                    _scopedSchemaCollections[scopeId] = schemaCollection;
                    // Replacing the collection also empties the cache, so descriptors built from
                    // an earlier schema are not reused.
                    _scopedDescriptors[scopeId] = new Dictionary<string, ICustomTypeDescriptor>();
                }
            }
        }

        /// <summary>
        /// Removing an unregistered scope does nothing.
        /// </summary>
        public static void DisposeScope(string scopeId)
        {
            lock (_lockObject)
            {
                _scopedDescriptors.Remove(scopeId);
                _scopedSchemaCollections.Remove(scopeId);
            }
        }

    }
}
