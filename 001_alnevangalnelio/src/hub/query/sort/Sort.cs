/*
 * One sort key for a query: a path, a direction, an IsDynamic flag and the data type of the sorted
 * attribute. The private properties are views over the property collection rather than fields, so
 * every public getter and setter reads or writes the stored values directly. The internal
 * createSort factory lets SortCollection turn stored items into Sort objects.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.query.sort
{
    [Bindable(true)]
    public class Sort : Propertied
    {
        private static class Names
        {
            public const string Sort = "Sort";
            public const string Path = "Path";
            public const string Direction = "Direction";
            public const string IsDynamic = "IsDynamic";
            public const string DataType = "DataType";
        }

        private string _path
        {
            get => Properties.String(Names.Path);
            set => Properties.String(Names.Path, value);
        }

        /// <summary>
        /// An unset direction reads as SortDirection.Default. SortEvaluator treats that like
        /// ascending, since only Descending flips a result.
        /// </summary>
        private SortDirection _direction
        {
            get => Properties.EnumOrDefault(Names.Direction, SortDirection.Default);
            set => Properties.Enum(Names.Direction, value);
        }

        /// <summary>
        /// Reads fall back to false when unset.
        /// </summary>
        private bool _isDynamic
        {
            get => Properties.BoolOrDefault(Names.IsDynamic, false).Value;
            set => Properties.Bool(Names.IsDynamic, value, false);
        }

        /// <summary>
        /// Reads fall back to EntityAttributeDataType.Default when unset.
        /// </summary>
        private EntityAttributeDataType _dataType
        {
            get => Properties.EnumOrDefault(Names.DataType, EntityAttributeDataType.Default);
            set => Properties.Enum(Names.DataType, value, EntityAttributeDataType.Default);
        }

        public Sort() : base(Sort.Names.Sort)
        {
        }

        /// <summary>
        /// Sets only the path and direction; IsDynamic and DataType stay unset and read as false
        /// and Default.
        /// </summary>
        public Sort(string path, SortDirection direction) : base(Sort.Names.Sort)
        {
            _path = path;
            _direction = direction;
        }

        public Sort(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return _path;
        }

        public Sort Path(string path)
        {
            _path = path;
            return this;
        }

        public bool IsDynamic()
        {
            return _isDynamic;
        }

        public Sort IsDynamic(bool isDynamic)
        {
            _isDynamic = isDynamic;
            return this;
        }

        public EntityAttributeDataType DataType()
        {
            return _dataType;
        }

        public Sort DataType(EntityAttributeDataType dataType)
        {
            _dataType = dataType;
            return this;
        }

        [Bindable(true)]
        public SortDirection Direction()
        {
            return _direction;
        }

        public Sort Direction(SortDirection direction)
        {
            _direction = direction;
            return this;
        }

        /// <summary>
        /// Passed to SortCollection as its element factory.
        /// </summary>
        internal static Sort createSort(PropertyCollection properties)
        {
            return new Sort(properties);
        }
    }
}
