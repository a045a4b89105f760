/*
 * Describes a hub operation that stands for a workflow activity: its name, type, execution mode,
 * settings and When conditions. GetActivity turns it into a new workflow Activity. The copy
 * constructor and Copy clone it. Both copy settings through ActivitySettingsHelper and copy the
 * conditions one by one, so no Conditional object is shared between copies.
 */
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.workflow;
using alnevan.galnelio.condition;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.task.notification;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacyActivityBridgeOperation : LegacyHubOperation
    {
        private string _name;
        private ActivityType _activityType;
        private ActivitySettings _settings;
        private ExecutionMode _mode;
        private List<Conditional> _when;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ActivityType ActivityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }

        public ActivitySettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public ExecutionMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public List<Conditional> When
        {
            get { return _when; }
            set { _when = value; }
        }

        public LegacyActivityBridgeOperation()
        {
            When = new List<Conditional>();
        }

        /// <summary>
        /// copyKeys is passed only to ActivitySettingsHelper.Copy, and the conditions are copied
        /// the same way whatever its value. A null or empty source When gives an empty list.
        /// </summary>
        public LegacyActivityBridgeOperation(LegacyActivityBridgeOperation activity, bool copyKeys) : base(activity)
        {
            Name = activity.Name;
            ActivityType = activity.ActivityType;
            Mode = activity.Mode;
            Settings = ActivitySettingsHelper.Copy(activity.Settings, copyKeys);
            When = new List<Conditional>();
            if (activity.When != null && activity.When.Any())
            {
                foreach (var item in activity.When)
                {
                    When.Add(new Conditional(item));
                }
            }
        }

        public Activity GetActivity()
        {
            var activity = new Activity();
            activity.Name = Name;
            activity.ActivityType = ActivityType;
            activity.Mode = Mode;
            // Settings are copied with copyKeys true. When is rebuilt from new Conditional
            // objects, so the returned Activity gets its own condition list rather than this
            // operation's.
            activity.Settings = ActivitySettingsHelper.Copy(Settings, true);
            activity.When = new List<Conditional>();

            if (When != null && When.Any())
            {
                foreach (var item in When)
                {
                    activity.When.Add(new Conditional(item));
                }
            }

            return activity;
        }

        public override LegacyHubOperation Copy()
        {
            // Always passes true, so the copy's settings are copied with their keys.
            return new LegacyActivityBridgeOperation(this, true);
        }
    }
}
