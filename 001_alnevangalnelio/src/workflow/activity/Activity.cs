using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.condition;
using alnevan.galnelio.common;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Represents an activity that executes when a workflow step item progresses through the workflow.
    /// </summary>
    public class Activity
    {
        /// <summary/>
        private string _name;
        /// <summary/>
        private ActivityType _activityType;
        /// <summary/>
        private ActivitySettings _settings;
        /// <summary/>
        private ExecutionMode _mode;
        /// <summary/>
        private List<Conditional> _when;
        /// <summary/>
        private BooleanType _useSource;

        /// <summary>
        /// Gets or set Name of an activity
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets a type of an activity's action
        /// </summary>
        public ActivityType ActivityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }

        /// <summary>
        /// Gets ore sets settings of an anctivty
        /// </summary>
        public ActivitySettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Gets ore sets execution mode of an anctivty
        /// </summary>
        public ExecutionMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Gets ore sets conditions for executing an activity
        /// </summary>
        public List<Conditional> When
        {
            get
            {
                // Lazily creates the list so callers can add conditions without a null check;
                // assigning null through the setter is undone on the next read.
                if (_when == null)
                {
                    _when = new List<Conditional>();
                }
                return _when;
            }
            set { _when = value; }
        }

        /// <summary>
        /// Gets ore sets whether the source entity should be updated BEFORE executing the activity
        /// </summary>
        public BooleanType UseSource
        {
            get { return _useSource; }
            set { _useSource = value; }
        }

        /// <summary/>
        public Activity(){}

        /// <summary/>
        public Activity(Activity activity, bool copyKeys)
        {
            // Copy constructor. Scalar fields are assigned directly; settings and conditions get
            // new instances so edits to the copy do not reach the source activity.
            this.Name = activity.Name;
            this.ActivityType = activity.ActivityType;
            this.Mode = activity.Mode;
            this.UseSource = activity.UseSource;

            // Delegates to the helper so the concrete settings type is kept; a null or
            // unrecognised settings type leaves Settings null on the copy.
            this.Settings = ActivitySettingsHelper.Copy(activity.Settings, copyKeys);

            // An empty or null source list leaves _when null here; the When getter then supplies a
            // fresh empty list on first read, so callers never see null.
            if (activity._when?.Any() ?? false)
            {
                this._when = new List<Conditional>();
                foreach (var when in activity._when)
                {
                    this._when.Add(new Conditional(when));
                }
            }
        }
    }
}
