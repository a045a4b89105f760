/*
 * A mutable set of Parameter objects keyed by name, backed by a dictionary that stays null until
 * the first add or set; every reader treats a null dictionary as empty. Adding a name that already
 * exists replaces the earlier parameter, and the merge methods rely on this to overwrite. The
 * indexer returns an empty string for a missing name. The constructors and merges store copies of
 * incoming parameters rather than the originals.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace alnevan.galnelio.parameter
{
    [DataContract]
    [Loader(typeof(loader.ParameterCollectionLoader))]
    public class ParameterCollection : IEnumerable<Parameter>, ICollection<Parameter>
    {
        /// <summary>
        /// Uses the default string comparer, so names are case-sensitive.
        /// </summary>
        protected Dictionary<string, Parameter> _parameters;

        public int Count =>
            _parameters?.Count ?? 0;

        public bool IsReadOnly => false;

        public string this[string parameterName]
        {
            get => GetParameterValue(parameterName);
            set => SetParameterValue(parameterName, value);
        }

        public Parameter GetParameter(string name)
        {
            if (_parameters == null)
            {
                return null;
            }
            if (_parameters.TryGetValue(name, out Parameter parameter))
            {
                return parameter;
            }
            return null;
        }

        /// <summary>
        /// A missing collection and a missing name both give an empty string, so this cannot tell
        /// an absent parameter from an empty one; use HasParameter for that.
        /// </summary>
        public string GetParameterValue(string name)
        {
            if (_parameters == null)
            {
                return string.Empty;
            }
            if (_parameters.TryGetValue(name, out Parameter parameter))
            {
                return parameter.Value;
            }
            return string.Empty;
        }

        public Parameter SetParameterValue(string name, string value)
        {
            return SetParameterValue(name, value, false);
        }

        /// <summary>
        /// An existing parameter is updated in place and keeps its other fields, but its transient
        /// flag is overwritten. So the two-argument overload turns off a transient flag that was
        /// set before.
        /// </summary>
        public Parameter SetParameterValue(string name, string value, bool isTransient)
        {
            if (_parameters == null)
            {
                _parameters = new Dictionary<string, Parameter>();
            }
            if (_parameters.TryGetValue(name, out Parameter parameter))
            {
                parameter.Value = value;
                parameter.IsTransient = isTransient;
                return parameter;
            }
            parameter = new Parameter { Name = name, Value = value, IsTransient = isTransient };
            Add(parameter);
            return parameter;
        }

        public Parameter SetParameterDateTime(string name, System.DateTime dateTime)
        {
            // The string form uses the current culture's default DateTime format. The typed copy
            // is kept alongside it so ParameterLoader can write a sortable form.
            Parameter parameter = SetParameterValue(name, dateTime.ToString());
            parameter.ValueDateTime = dateTime;
            parameter.DataType = EntityAttributeDataType.DateTime;
            return parameter;
        }

        public bool HasParameter(string name)
        {
            return _parameters?.ContainsKey(name) ?? false;
        }

        public void Merge(ParameterCollection source, bool overwriteExistingTargetValues)
        {
            foreach (Parameter parameter in source)
            {
                // When overwriting is off, only names absent here are taken. Either way, each
                // taken parameter is a copy, so later edits to source do not reach this
                // collection.
                if (!HasParameter(parameter.Name) || overwriteExistingTargetValues)
                {
                    Add(new Parameter(parameter));
                }
            }
        }

        public void MergeIfEmpty(ParameterCollection source)
        {
            foreach (Parameter parameter in source)
            {
                // A name that exists with a null or empty value is replaced wholesale, including
                // its conditions and data type, not only its value.
                if (!HasParameter(parameter.Name) || string.IsNullOrEmpty(_parameters[parameter.Name].Value))
                {
                    Add(new Parameter(parameter));
                }
            }
        }

        /// <summary>
        /// Checks only source's names against this collection; extra names here count only through
        /// the count check. An empty source value matches a missing name, because GetParameterValue
        /// returns empty for both. Example: this {a=1, b=2} and source {a=1} give true unless the
        /// counts must match.
        /// </summary>
        public bool HasIdenticalParameterTo(ParameterCollection source, bool keyCountsMustMatch)
        {
            if (keyCountsMustMatch && (Count != source.Count))
            {
                return false;
            }
            foreach (Parameter parameter in source)
            {
                string sourceValue = parameter.Value;
                string parameterValue = GetParameterValue(parameter.Name);
                if (sourceValue != parameterValue)
                {
                    return false;
                }
            }
            return true;
        }

        public ParameterCollection()
        {
        }

        public ParameterCollection(ParameterCollection parameterCollection) : this(parameterCollection as IEnumerable<Parameter>)
        {
        }

        public ParameterCollection(IEnumerable<Parameter> parameters)
        {
            foreach (Parameter parameter in parameters)
            {
                Add(new Parameter(parameter));
            }
        }

        public virtual void Add(Parameter parameter)
        {
            if (_parameters == null)
            {
                _parameters = new Dictionary<string, Parameter>();
            }
            // Uses indexer assignment rather than Dictionary.Add, so a duplicate name replaces the
            // earlier parameter instead of throwing.
            _parameters[parameter.Name] = parameter;
        }

        public bool Remove(string parameterName)
        {
            if (_parameters == null)
            {
                return false;
            }
            return _parameters.Remove(parameterName);
        }

        public virtual bool Remove(Parameter parameter)
        {
            if (_parameters == null)
            {
                return false;
            }
            return _parameters.Remove(parameter.Name);
        }

        public virtual void Clear()
        {
            _parameters?.Clear();
        }

        public virtual void ClearTransient()
        {
            // Rebuilds the dictionary with only the non-transient entries. Null entries are kept,
            // and a null dictionary stays null.
            _parameters = _parameters?.Where(kvp => !(kvp.Value?.IsTransient ?? false))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public IEnumerator<Parameter> GetEnumerator()
        {
            if (_parameters == null)
            {
                return Enumerable.Empty<Parameter>().GetEnumerator();
            }
            return _parameters.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // Joins name|value pairs with commas in dictionary enumeration order, for example
            // "a|1,b|2"; an empty collection gives an empty string.
            foreach (Parameter parameter in this)
            {
                if (result.Length > 0)
                {
                    result.Append(",");
                }
                result.Append($"{parameter.Name}|{parameter.Value}");
            }
            return result.ToString();
        }

        /// <summary>
        /// Matches by name only, so a different Parameter object with the same name counts as
        /// contained.
        /// </summary>
        public bool Contains(Parameter item) =>
            _parameters?.ContainsKey(item.Name) ?? false;

        public void CopyTo(Parameter[] array, int arrayIndex)
        {
            _parameters?.Values.CopyTo(array, arrayIndex);
        }

    }
}
