/*
 * Abstract contract for the per-thread scope holding named variables, built on
 * ThreadContext<VariableContext>. Create methods register a value under a name in string, entity,
 * metadata, dictionary or list form, or in bulk through an IVariableGenerator. Resolve methods
 * read a value back, either as the raw VariableValue or converted to a specific type. Each scalar
 * conversion has a Try counterpart that reports success through its bool result. The Is methods
 * let a caller check a variable's form before picking a resolver, and Dump and DumpValues list
 * what the context holds.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.condition
{
    public abstract class VariableContext : ThreadContext<VariableContext>
    {
        #region Abstract Methods
        public abstract VariableValue Resolve(string name);
        public abstract EntityData[] ResolveToEntity(string name);
        public abstract string ResolveToString(string name);
        public abstract DictionaryValueDictionaryEntry ResolveToDictionary(string name);
        public abstract ListValueDictionaryEntry ResolveToList(string name);
        public abstract bool IsDictionary(string name);
        public abstract bool IsList(string name);
        public abstract decimal ResolveToDecimal(string name);
        public abstract bool ResolveToBoolean(string name);
        public abstract DateTime ResolveToDateTime(string name);
        public abstract long ResolveToInteger(string name);
        public abstract Guid ResolveToGuid(string name);
        public abstract bool TryResolveToDecimal(string name, out decimal? value);
        public abstract bool TryResolveToBoolean(string name, out bool? value);
        public abstract bool TryResolveToDateTime(string name, out DateTime? value);
        public abstract bool TryResolveToInteger(string name, out long? value);
        public abstract bool TryResolveToGuid(string name, out Guid? value);
        public abstract bool IsCurrency(string name);
        public abstract bool IsEntity(string name, bool resolve = false);
        public abstract IEnumerable<VariableInfo> Dump();
        /// <summary>
        /// The optional defaults (no dictionary, recursive true) belong to this abstract signature;
        /// calls made through a VariableContext reference use them whatever defaults an override
        /// declares.
        /// </summary>
        public abstract Dictionary<string, VariableValue> DumpValues(Dictionary<string, VariableValue> valueDictionary = null, bool recursive = true);

        public abstract void CreateVariables(IVariableGenerator variableGenerator);
        public abstract void CreateEntitiesVariable(string name, EntityData[] entities);
        public abstract void CreateDataVariable(string name, string value);
        public abstract void CreateDictionaryVariable(string name, DictionaryValueDictionaryEntry dictionary);
        public abstract void CreateListVariable(string name, ListValueDictionaryEntry list);
        public abstract void CreateEntityDataMetadataVariable(string name, EntityDataMetadata[] entityMetadata);
        public abstract EntityDataMetadata[] ResolveToEntityDataMetadata(string name);
        #endregion Abstract Methods

        #region Construction
        /// <summary>
        /// Protected, so only subclasses construct a context, and each one passes true to the
        /// ThreadContext constructor.
        /// </summary>
        protected VariableContext() : base(true) { }
        #endregion Construction
    }
}
