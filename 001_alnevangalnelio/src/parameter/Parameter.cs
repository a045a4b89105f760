/*
 * A serializable name/value parameter that also carries a default value, a typed date-time copy of
 * the value, a comparison type, a data type, a path and a list of conditions. ParameterLoader
 * fills it from XML and writes it back, and ParameterCollection keys it by Name. The copy
 * constructor rebuilds the condition list through the Conditional copy constructor, so the copy
 * does not share the source's list.
 */
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace alnevan.galnelio.parameter
{
    [DataContract]
    [Loader(typeof(loader.ParameterLoader))]
    public class Parameter
    {
        private List<Conditional> _when;

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DefaultValue { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public DateTime ValueDateTime { get; set; }

        [DataMember]
        public ComparisonType ComparisonType { get; set; }

        /// <summary>
        /// Not marked as a DataMember, so data contract serialization leaves it out.
        /// ParameterCollection.ClearTransient drops parameters that have this flag set.
        /// </summary>
        public bool IsTransient { get; set; }

        [DataMember]
        public List<Conditional> When
        {
            get
            {
                // Created on first read so callers can add conditions without a null check. As a
                // result, merely reading When on a parameter with no conditions leaves an empty
                // list in place.
                if (_when == null)
                {
                    _when = new List<Conditional>();
                }
                return _when;
            }
            set
            {
                _when = value;
            }
        }

        [DataMember]
        public EntityAttributeDataType DataType { get; set; }

        [DataMember]
        public string Path { get; set; }

        public Parameter()
        {
            Name = string.Empty;
            Value = string.Empty;
            DefaultValue = string.Empty;
            ComparisonType = ComparisonType.Default;
            DataType = EntityAttributeDataType.Default;
            Path = string.Empty;
        }

        public Parameter(Parameter parameter)
        {
            Name = parameter.Name;
            Value = parameter.Value;
            DefaultValue = parameter.DefaultValue;
            ComparisonType = parameter.ComparisonType;
            DataType = parameter.DataType;
            ValueDateTime = parameter.ValueDateTime;
            Path = parameter.Path;
            IsTransient = parameter.IsTransient;
            // The list is copied only when the source has conditions, so a copy of a
            // condition-free parameter keeps _when null until When is read.
            if (parameter._when?.Any() ?? false)
            {
                _when = new List<Conditional>();
                foreach (Conditional when in parameter._when)
                {
                    _when.Add(new Conditional(when));
                }
            }
        }

        public Parameter(string name, string value) : this()
        {
            Name = name;
            Value = value;
        }
    }
}
