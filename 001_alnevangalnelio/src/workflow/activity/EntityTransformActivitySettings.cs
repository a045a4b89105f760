using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.condition;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings for when workflows has a "ActivateEntityTransform" executes
    /// </summary>
    public class EntityTransformActivitySettings : ActivitySettings
    {
        /// <summary/>
        private string _entityTransformName;
        /// <summary/>
        private bool _ignoreSource;
        /// <summary/>
        private bool _syncFormData;
        /// <summary/>
        private bool _updateEntityHistory;
        /// <summary/>
        private List<Conditional> _conditions;

        /// <summary>
        /// Path in the transform rule definition.
        ///  For example: For the Transform Rule "PO_CONTRACT_2_PURCHASE_ORDER" the path is actually: "/entityTransformRuleDef/PO_CONTRACT_2_PURCHASE_ORDER"
        /// </summary>
        public string EntityTransformName
        {
            get { return _entityTransformName; }
            set { _entityTransformName = value; }
        }

        /// <summary>
        /// Indicates whether to ignore the source entity for the transform rule.
        /// </summary>
        public bool IgnoreSource
        {
            get { return _ignoreSource; }
            set { _ignoreSource = value; }
        }

        /// <summary>
        /// Indicates whether the form data should be syncronized on the activity.
        /// </summary>
        public bool SyncFormData
        {
            get { return _syncFormData; }
            set { _syncFormData = value; }
        }

        /// <summary>
        /// Flag indicating whether to update the target entity history.
        /// </summary>
        public bool UpdateEntityHistory
        {
            get { return _updateEntityHistory; }
            set { _updateEntityHistory = value; }
        }

        /// <summary>
        /// Conditional structue to use when the activity is enabled and executed.
        /// </summary>
        public List<Conditional> Conditions
        {
            get
            {
                // Lazily creates the list so the getter never returns null, even after null is
                // assigned.
                if (_conditions == null)
                {
                    _conditions = new List<Conditional>();
                }
                return _conditions;
            }
            set { _conditions = value; }
        }

        /// <summary/>
        public EntityTransformActivitySettings()
        {
            // New settings sync form data and update entity history unless turned off; a plain
            // default would make both false.
            SyncFormData = true;
            UpdateEntityHistory = true;
        }

        /// <summary/>
        public EntityTransformActivitySettings(EntityTransformActivitySettings entityTransformActivitySettings)
        {
            this.EntityTransformName = entityTransformActivitySettings.EntityTransformName;
            this.IgnoreSource = entityTransformActivitySettings.IgnoreSource;
            this.SyncFormData = entityTransformActivitySettings.SyncFormData;
            this.UpdateEntityHistory = entityTransformActivitySettings.UpdateEntityHistory;

            // Reads the field rather than the property so the getter does not create a list on the
            // source; an empty source leaves the copy's field null, and the getter fills it in on
            // first read.
            if ((entityTransformActivitySettings._conditions != null) && (entityTransformActivitySettings._conditions.Any()))
            {
                this._conditions = new List<Conditional>();
                foreach (var condition in entityTransformActivitySettings._conditions)
                {
                    this._conditions.Add(new Conditional(condition));
                }
            }
        }
    }
}
