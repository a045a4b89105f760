/*
 * Configures a transform operation. Its settings cover the source, the entity definition, matching
 * and updating of existing entities, the parent, child and key attributes, data-source resolution,
 * and a list of target attributes. Copy goes through the copy constructor. That constructor chains
 * to the base for the shared fields and assigns each plain setting across. It also rebuilds the
 * resolution script and every target attribute as new objects, so the copy does not hold the
 * original's instances of these.
 */
using System.Collections.Generic;
using alnevan.galnelio.script;

namespace alnevan.galnelio.inflow.operation
{
    public class TransformOperation : Operation
    {
        #region constructor/destructor

        /// <summary>
        /// Starts with an empty target attribute list so entries can be added at once;
        /// DataSourceAttributeResolutionScript stays null until set.
        /// </summary>
        public TransformOperation()
        {
            TargetAttributes = new List<TransformTargetAttribute>();
        }

        /// <summary>
        /// The argument must not be null: the base constructor reads its fields first and would
        /// throw NullReferenceException.
        /// </summary>
        public TransformOperation(TransformOperation transformOperation)
            : base(transformOperation)
        {
            // Plain settings are assigned straight across from the original, in no required order.
            Source = transformOperation.Source;
            EntityDef = transformOperation.EntityDef;
            MatchExistingBy = transformOperation.MatchExistingBy;
            MatchExistingPolicy = transformOperation.MatchExistingPolicy;
            ExistingSourceAttribute = transformOperation.ExistingSourceAttribute;
            ExistingTargetAttribute = transformOperation.ExistingTargetAttribute;
            ParentAttribute = transformOperation.ParentAttribute;
            ChildAttribute = transformOperation.ChildAttribute;
            UpdateIfExisting = transformOperation.UpdateIfExisting;
            KeyAttribute = transformOperation.KeyAttribute;
            ParentKeyAttribute = transformOperation.ParentKeyAttribute;

            DisableEntityCache = transformOperation.DisableEntityCache;

            DataSource = transformOperation.DataSource;
            DataSourceParameter = transformOperation.DataSourceParameter;

            DataSourceAttributeName = transformOperation.DataSourceAttributeName;
            DataSourceAttributeResolution = transformOperation.DataSourceAttributeResolution;

            // A null script stays null in the copy; otherwise a new ScriptSettings is built from
            // it, so the two operations do not hold the same script instance.
            if (transformOperation.DataSourceAttributeResolutionScript != null)
            {
                DataSourceAttributeResolutionScript = new ScriptSettings(transformOperation.DataSourceAttributeResolutionScript);
            }

            // Always a fresh list, so the copy never shares the original's list. If the original's
            // list is null, the copy gets an empty list, not null.
            TargetAttributes = new List<TransformTargetAttribute>();

            if (transformOperation.TargetAttributes != null)
            {
                foreach (TransformTargetAttribute targetAttribute in transformOperation.TargetAttributes)
                {
                    // Each entry is rebuilt through TransformTargetAttribute's copy constructor. A
                    // null entry in the source list would throw NullReferenceException there,
                    // because that constructor reads the entry's fields.
                    TargetAttributes.Add(new TransformTargetAttribute(targetAttribute));
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns the rebuilt copy typed as the base Operation; callers cast back to
        /// TransformOperation to reach its settings.
        /// </summary>
        public override Operation Copy()
        {
            return new TransformOperation(this);
        }

        #endregion

        #region public fields

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }
        
        public MatchExistingBy MatchExistingBy
        {
            get { return _matchExistingBy; }
            set { _matchExistingBy = value; }
        }
        
        public MatchExistingPolicy MatchExistingPolicy
        {
            get { return _matchExistingPolicy; }
            set { _matchExistingPolicy = value; }
        }
        
        public string ExistingSourceAttribute
        {
            get { return _existingSourceAttribute; }
            set { _existingSourceAttribute = value; }
        }
        
        public string ExistingTargetAttribute
        {
            get { return _existingTargetAttribute; }
            set { _existingTargetAttribute = value; }
        }

        /// <summary>
        /// Called ParentId in the Web Service
        /// </summary>
        public string ParentAttribute
        {
            get { return _parentAttribute; }
            set { _parentAttribute = value; }
        }

        /// <summary>
        /// True when ParentAttribute is null or empty, so an operation without a parent link counts
        /// as a primary source. For example, ParentAttribute = "" gives true and "OrderId" gives
        /// false. The value is computed on each read and is not stored.
        /// </summary>
        public bool IsPrimarySource { get { return string.IsNullOrEmpty(_parentAttribute); } }

        /// <summary>
        /// Called ChildId in the Web Service.
        /// </summary>
        public string ChildAttribute
        {
            get { return _childAttribute; }
            set { _childAttribute = value; }
        }
        
        public bool UpdateIfExisting
        {
            get { return _updateIfExisting; }
            set { _updateIfExisting = value; }
        }

        /// <summary>
        /// Called KeyIdentification in the Web Service
        /// </summary>
        public string KeyAttribute
        {
            get { return _keyAttribute; }
            set { _keyAttribute = value; }
        }

        /// <summary>
        /// Called ParentKeyIdentification in the Web Service
        /// </summary>
        public string ParentKeyAttribute
        {
            get { return _parentKeyAttribute; }
            set { _parentKeyAttribute = value; }
        }

        public bool DisableEntityCache
        {
            get { return _disableEntityCache; }
            set { _disableEntityCache = value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public string DataSourceAttributeName
        {
            get { return _dataSourceAttributeName; }
            set { _dataSourceAttributeName = value; }
        }

        public string DataSourceParameter
        {
            get { return _dataSourceParameter; }
            set { _dataSourceParameter = value; }
        }

        public DataSourceAttributeResolution DataSourceAttributeResolution
        {
            get { return _dataSourceAttributeResolution; }
            set { _dataSourceAttributeResolution = value; }
        }

        public ScriptSettings DataSourceAttributeResolutionScript
        {
            get { return _dataSourceAttributeResolutionScript; }
            set { _dataSourceAttributeResolutionScript = value; }
        }

        /// <summary>
        /// The setter stores whatever list it is given, including null, so the caller and this
        /// operation then hold the same list.
        /// </summary>
        public List<TransformTargetAttribute> TargetAttributes
        {
            get { return _targetAttributes; }
            set { _targetAttributes = value; }
        }

        #endregion

        #region private fields

        private string _source;
        private string _entityDef;
        private MatchExistingBy _matchExistingBy;
        private MatchExistingPolicy _matchExistingPolicy;
        private string _existingSourceAttribute;
        private string _existingTargetAttribute;
        /// <summary>
        /// Backs both ParentAttribute and IsPrimarySource, so setting it also changes whether the
        /// operation counts as primary.
        /// </summary>
        private string _parentAttribute;
        private string _childAttribute;
        private bool _updateIfExisting;
        private string _keyAttribute;
        private string _parentKeyAttribute;
        private bool _disableEntityCache;

        private string _dataSource;
        private string _dataSourceAttributeName;
        private string _dataSourceParameter;
        private DataSourceAttributeResolution _dataSourceAttributeResolution;
        private ScriptSettings _dataSourceAttributeResolutionScript;

        private List<TransformTargetAttribute> _targetAttributes;

        #endregion
    }
}
