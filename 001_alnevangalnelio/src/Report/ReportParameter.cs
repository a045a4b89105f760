/*
 * Describes one report parameter: its name, label, value, declared and execution data types, input
 * type, whether it is interactive, and where its values come from, whether a lookup list, an
 * entity definition or a query. EntitySource decides whether EntitySourceName and AppName are
 * based on EntityDefName or on QueryName. ReportController creates non-interactive parameters of
 * this type for PartitionId, EntityId and UserKey and sends lists of them serialized through
 * ReportParameterLoader.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report
{
    public class ReportParameter
    {
        #region Public Properties

        private EntityAttributeDataType _dataType;
        public EntityAttributeDataType DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
            }
        }

        private bool _interactive;
        public bool Interactive
        {
            get
            {
                return _interactive;
            }
            set
            {
                _interactive = value;
            }
        }

        private string _name;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        private string _label;
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// Typed as object, so it can hold a long, a string or anything else; callers cast it to
        /// whatever type they expect.
        /// </summary>
        private object _value;
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// The parameterless constructor defaults DataType to Text, while the typed constructor
        /// uses whatever type it is given.
        /// </summary>
        public ReportParameter()
        {
            this.DataType = EntityAttributeDataType.Text;
        }

        /// <summary>
        /// Stored separately from DataType, so the two can differ; neither constructor sets it,
        /// except by copying.
        /// </summary>
        public EntityAttributeDataType ExecutionDataType
        {
            get
            {
                return _executionDataType;
            }
            set
            {
                _executionDataType = value;
            }
        }

        public ParameterInputType InputType
        {
            get
            {
                return _inputType;
            }
            set
            {
                _inputType = value;
            }
        }

        public ParameterEntitySource EntitySource { get; set; }

        public string LookupListName
        {
            get
            {
                return _lookupListName;
            }
            set
            {
                _lookupListName = value;
            }
        }

        public string LookupListDefinition
        {
            get
            {
                return _lookupListDefinition;
            }
            set
            {
                _lookupListDefinition = value;
            }
        }

        public string EntityDefName
        {
            get
            {
                return _entityDefName;
            }
            set
            {
                _entityDefName = value;
            }
        }

        /// <summary>
        /// Returns EntityDefName for the EntityDef and Default sources, and QueryName for any other
        /// source.
        /// </summary>
        public string EntitySourceName
        {
            get
            {
                if (EntitySource == ParameterEntitySource.EntityDef || EntitySource == ParameterEntitySource.Default)
                {
                    return EntityDefName;
                }
                else
                {
                    return QueryName;
                }

            }
        }

        /// <summary>
        /// For entity definitions, the app name is derived from the ref value by ObjectNameHelper.
        /// For queries it is the text before the first colon: "Sales:Monthly" gives "Sales", and a
        /// name with no colon is returned whole.
        /// </summary>
        public string AppName
        {
            get
            {
                if (EntitySource == ParameterEntitySource.EntityDef || EntitySource == ParameterEntitySource.Default)
                {
                    return ObjectNameHelper.GetAppNameFromRefValue(EntityDefName);
                }
                else
                { 
                    return QueryName.Split(':')[0];
                }
            }
        }

        public string QueryName
        {
            get
            {
                return _queryName;
            }
            set
            {
                _queryName = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Copies every settable property one for one. Value is assigned as a reference, so a
        /// mutable object held in Value is shared with the source.
        /// </summary>
        public ReportParameter(ReportParameter reportParameter)
        {
            this.DataType = reportParameter.DataType;
            this.Interactive = reportParameter.Interactive;
            this.Name = reportParameter.Name;
            this.Label = reportParameter.Label;
            this.Value = reportParameter.Value;
            this.ExecutionDataType = reportParameter.ExecutionDataType;
            this.LookupListName = reportParameter.LookupListName;
            this.LookupListDefinition = reportParameter.LookupListDefinition;
            this.EntityDefName = reportParameter.EntityDefName;
            this.QueryName = reportParameter.QueryName;
            this.EntitySource = reportParameter.EntitySource;
            this.InputType = reportParameter.InputType;
        }

        /// <summary>
        /// Sets only DataType; every other property keeps its default, including Interactive as
        /// false and EntitySource as the enum's default.
        /// </summary>
        public ReportParameter(EntityAttributeDataType dataType)
        {
            this.DataType = dataType;
        }
        #endregion

        #region Private Fields

        private EntityAttributeDataType _executionDataType;
        private ParameterInputType _inputType;
        private string _lookupListName;
        private string _lookupListDefinition;
        private string _entityDefName;
        private string _queryName;
        #endregion
    }
}
