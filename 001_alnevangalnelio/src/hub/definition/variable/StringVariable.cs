/*
 * Defines a "String" variable whose value comes from a Path, an optional DataVariableEntity and an
 * optional StringVariableOperation, together with the object tree that describes that operation.
 * Each nested object is a Propertied wrapper cached in a field and mirrored as a nested property
 * collection under its key in the parent. Setters write both, and onPropertiesSet rebuilds the
 * wrappers from stored collections. StringVariableOperation holds a Type and up to four parts,
 * Split, Substring, Remove and Replace, whose settings are all kept as raw strings and are not
 * parsed here.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    public class StringVariable : Variable<StringVariable>
    {
        /// <summary>
        /// Cached wrappers for the "Entity" and "Operation" nested collections; each is null until
        /// it is set or rebuilt.
        /// </summary>
        private DataVariableEntity _entity;
        private StringVariableOperation _operation;

        public static class Names
        {
            public const string String = "String";
        }

        public StringVariable() : base(Names.String)
        {

        }

        public StringVariable(PropertyCollection properties): base(properties)
        {

        }

        /// <summary>
        /// Overrides the base result of false, so code that checks IsStringValue treats this
        /// variable as producing a string.
        /// </summary>
        public override bool IsStringValue() => true;

        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String("Path");

        public StringVariable Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public DataVariableEntity Entity() => _entity;

        public StringVariable Entity(DataVariableEntity entity)
        {
            _entity = entity;
            // A null entity stores null under "Entity" and clears the cache.
            Properties.Properties("Entity", entity != null ? entity.Properties : null);
            return this;
        }

        public StringVariableOperation Operation() => _operation;

        public StringVariable Operation(StringVariableOperation operation)
        {
            _operation = operation;
            // Follows the same pattern as Entity: the field and the nested collection are updated
            // together, so Operation() and the stored data agree.
            Properties.Properties("Operation", operation != null ? operation.Properties : null);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Each lookup is independent, and a missing nested collection leaves that cache as it
            // was. For example, an "Operation" stored without an "Entity" still rebuilds
            // _operation.
            var props = Properties.Properties("Entity");
            if (props != null)
            {
                _entity = new DataVariableEntity(props);
            }

            props = Properties.Properties("Operation");
            if (props != null)
            {
                _operation = new StringVariableOperation(props);
            }
        }
    }

    /// <summary>
    /// Holds a Type plus one cached wrapper per operation part. Nothing here ties Type to which
    /// part is filled, so several parts can be set at once.
    /// </summary>
    public class StringVariableOperation : Propertied
    {
        private StringVariableOperationSplit _split;
        private StringVariableOperationSubstringRemove _substring;
        private StringVariableOperationSubstringRemove _remove;
        private StringVariableOperationReplace _replace;


        /// <summary>
        /// Key names for the operation and its parts; the part classes take their default names
        /// from here.
        /// </summary>
        public static class Names
        {
            public const string Operation = "Operation";

            public const string Split = "Split";
            public const string Substring = "Substring";
            public const string Remove = "Remove";
            public const string Replace = "Replace";

            public const string First = "First";

            public const string Last = "Last";

            public const string Count = "Count";
        }

        public StringVariableOperation() : base(Names.Operation)
        {

        }

        public StringVariableOperation(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Defaults to StringOperationType.Split when "Type" is absent.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public StringOperationType Type()
            => Properties.EnumOrDefault<StringOperationType>("Type", StringOperationType.Split);

        /// <summary>
        /// Writes only the enum under "Type"; it does not clear parts that belong to other
        /// operation types.
        /// </summary>
        public StringVariableOperation Type(StringOperationType type)
        {
            Properties.Enum("Type", type);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public StringVariableOperationSplit Split() => _split;

        public StringVariableOperation Split(StringVariableOperationSplit split)
        {
            // Writes the field before the nested collection; a null argument clears both, so
            // Split() then returns null.
            _split = split;
            Properties.Properties("Split", split != null ? split.Properties : null);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public StringVariableOperationSubstringRemove Substring() => _substring;


        /// <summary>
        /// Substring and Remove share the StringVariableOperationSubstringRemove type. The key a
        /// value is stored under is decided by which setter is called, not by the object.
        /// </summary>
        public StringVariableOperation Substring(StringVariableOperationSubstringRemove substring)
        {
            _substring = substring;
            Properties.Properties("Substring", substring != null ? substring.Properties : null);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public StringVariableOperationSubstringRemove Remove() => _remove;

        public StringVariableOperation Remove(StringVariableOperationSubstringRemove remove)
        {
            _remove = remove;
            Properties.Properties("Remove", remove != null ? remove.Properties : null);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public StringVariableOperationReplace Replace() => _replace;

        public StringVariableOperation Replace(StringVariableOperationReplace replace)
        {
            _replace = replace;
            Properties.Properties("Replace", replace != null ? replace.Properties : null);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Rebuilds each of the four part wrappers from its own key; an absent key leaves the
            // matching field untouched.
            var props = Properties.Properties("Split");
            if (props != null)
            {
                _split = new StringVariableOperationSplit(props);
            }

            props = Properties.Properties("Substring");
            if (props != null)
            {
                _substring = new StringVariableOperationSubstringRemove(props);
            }

            props = Properties.Properties("Remove");
            if (props != null)
            {
                _remove = new StringVariableOperationSubstringRemove(props);
            }

            props = Properties.Properties("Replace");
            if (props != null)
            {
                _replace = new StringVariableOperationReplace(props);
            }
        }
    }

    /// <summary>
    /// Split settings: Delimiter, RemoveEmptyEntries, TrimEntries and Index, each a string under
    /// its own key. The flags and the index are not converted to bool or int here.
    /// </summary>
    public class StringVariableOperationSplit : Propertied
    {
        public StringVariableOperationSplit() : base(StringVariableOperation.Names.Split)
        {

        }

        public StringVariableOperationSplit(PropertyCollection properties) : base(properties)
        {

        }

        [System.ComponentModel.Bindable(true)]
        public string Delimiter() => Properties.String("Delimiter");

        public StringVariableOperationSplit Delimiter(string delimiter)
        {
            Properties.String("Delimiter", delimiter);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string RemoveEmptyEntries() => Properties.String("RemoveEmptyEntries");

        public StringVariableOperationSplit RemoveEmptyEntries(string removeEmptyEntries)
        {
            Properties.String("RemoveEmptyEntries", removeEmptyEntries);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string TrimEntries() => Properties.String("TrimEntries");

        public StringVariableOperationSplit TrimEntries(string trimEntries)
        {
            Properties.String("TrimEntries", trimEntries);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string Index() => Properties.String("Index");

        /// <summary>
        /// Index is a string, so it can hold any text; nothing here checks that it is a number.
        /// </summary>
        public StringVariableOperationSplit Index(string index)
        {
            Properties.String("Index", index);
            return this;
        }
    }

    /// <summary>
    /// Start index and length settings used for both the Substring and the Remove parts, stored as
    /// strings and not converted here.
    /// </summary>
    public class StringVariableOperationSubstringRemove : Propertied
    {
        /// <summary>
        /// Always named "Substring", even when the instance is stored under "Remove" by
        /// StringVariableOperation.Remove.
        /// </summary>
        public StringVariableOperationSubstringRemove() : base(StringVariableOperation.Names.Substring)
        {

        }

        public StringVariableOperationSubstringRemove(PropertyCollection properties) : base(properties)
        {

        }

        [System.ComponentModel.Bindable(true)]
        public string StartIndex() => Properties.String("StartIndex");

        public StringVariableOperationSubstringRemove StartIndex(string startIndex)
        {
            Properties.String("StartIndex", startIndex);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string Length() => Properties.String("Length");

        /// <summary>
        /// Length, like StartIndex, is stored as an unchecked string.
        /// </summary>
        public StringVariableOperationSubstringRemove Length(string length)
        {
            Properties.String("Length", length);
            return this;
        }
    }

    /// <summary>
    /// OldValue and NewValue strings for the Replace part; each getter and setter pair shares one
    /// key.
    /// </summary>
    public class StringVariableOperationReplace : Propertied
    {
        public StringVariableOperationReplace() : base(StringVariableOperation.Names.Replace)
        {

        }

        public StringVariableOperationReplace(PropertyCollection properties) : base(properties)
        {

        }

        [System.ComponentModel.Bindable(true)]
        public string OldValue() => Properties.String("OldValue");

        public StringVariableOperationReplace OldValue(string oldValue)
        {
            Properties.String("OldValue", oldValue);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string NewValue() => Properties.String("NewValue");

        public StringVariableOperationReplace NewValue(string newValue)
        {
            Properties.String("NewValue", newValue);
            return this;
        }
    }
}
