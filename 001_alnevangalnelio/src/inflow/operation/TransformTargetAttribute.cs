/*
 * Holds the settings for one target attribute of a transform. These are its name, data type and
 * source attribute, how its value is resolved, an optional data source with parameter, an optional
 * platform script, and free-form source, notes and working-set strings. The copy constructor
 * assigns these across and builds a new ScriptSettings when a script is present. It does not carry
 * over EntityDefAttributeLabel or EntityDefAttributeDescription, so both start as null in a copy.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.script;

namespace alnevan.galnelio.inflow.operation
{
    public class TransformTargetAttribute
    {
        #region constructor/destructor

        public TransformTargetAttribute()
        {
        }

        /// <summary>
        /// The CustomOperation and TransformOperation copy constructors call this for each list
        /// entry. The argument must not be null, since its fields are read directly.
        /// </summary>
        public TransformTargetAttribute(TransformTargetAttribute transformTargetAttribute)
        {
            Name = transformTargetAttribute.Name;
            DataType = transformTargetAttribute.DataType;
            SourceAttribute = transformTargetAttribute.SourceAttribute;
            ResolvementType = transformTargetAttribute.ResolvementType;
            DataSource = transformTargetAttribute.DataSource;
            DataSourceParameter = transformTargetAttribute.DataSourceParameter;

            Source = transformTargetAttribute.Source;
            Notes = transformTargetAttribute.Notes;
            WorkingSet = transformTargetAttribute.WorkingSet;

            // A null script stays null; otherwise the copy gets its own ScriptSettings instance
            // instead of sharing the original's.
            if (transformTargetAttribute.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(transformTargetAttribute.PlatformScript);
            }
        }

        #endregion

        #region public fields

        /// <summary>
        /// Name of the source property.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Name of the source attribute.
        /// </summary>
        public string SourceAttribute
        {
            get { return _sourceAttribute; }
            set { _sourceAttribute = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Left out of the copy constructor, so a copied attribute has this as null.
        /// </summary>
        public string EntityDefAttributeLabel
        {
            get { return _entityDefAttributeLabel; }
            set { _entityDefAttributeLabel = value; }
        }

        /// <summary>
        /// Also left out of the copy constructor, so a copied attribute has this as null.
        /// </summary>
        public string EntityDefAttributeDescription
        {
            get { return _entityDefAttributeDescription; }
            set { _entityDefAttributeDescription = value; }
        }

        public TargetAttributeResolvementType ResolvementType
        {
            get { return _resolvementType; }
            set { _resolvementType = value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public string DataSourceParameter
        {
            get { return _dataSourceParameter; }
            set { _dataSourceParameter = value; }
        }

        /// <summary>
        /// The only member that the copy constructor rebuilds as a new object rather than assigning
        /// across.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public string WorkingSet
        {
            get { return _workingSet; }
            set { _workingSet = value; }
        }

        #endregion

        #region private fields

        private string _name;
        private string _sourceAttribute;
        private EntityAttributeDataType _dataType;
        private string _entityDefAttributeLabel;
        private string _entityDefAttributeDescription;
        private TargetAttributeResolvementType _resolvementType;
        private string _dataSource;
        private string _dataSourceParameter;
        private ScriptSettings _platformScript;
        private string _source;
        private string _notes;
        private string _workingSet;

        #endregion

    }
}
