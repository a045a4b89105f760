/*
 * Log action named "LogActionGroup" that groups other log actions. Its children sit in a
 * LogActionCollection over a nested collection keyed "LogActions". That collection is created on
 * the first add, on the first read or in IBuild.Prepare. onPropertiesSet rebuilds it from loaded
 * properties, so nested actions come back through LogActionFactory.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class GroupAction : LogAction<GroupAction>, IBuild
    {
        private LogActionCollection _logActions;

        public GroupAction LogAction(LogAction logAction)
        {
            createLogActions();
            _logActions.Add(logAction);
            return this;
        }

        private void createLogActions()
        {
            if(_logActions == null)
            {
                _logActions = new LogActionCollection(Properties.New(Names.LogActions));
            }
        }

        public GroupAction RemoveLogAction(LogAction logAction)
        {
            _logActions.Remove(logAction);
            return this;
        }

        [Bindable(true)]
        public LogActionCollection LogActions()
        {
            // Creates the list before returning it, so callers get a collection they can add to
            // even when the group has no actions yet.
            createLogActions();
            return _logActions;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection logActions = Properties.Properties(Names.LogActions);
            if(logActions != null)
            {
                _logActions = new LogActionCollection(logActions);
            }
        }

        private static class Names
        {
            public const string LogActions = "LogActions";
        }

        public GroupAction() : base("LogActionGroup")
        {
        }

        public GroupAction(PropertyCollection properties) : base(properties)
        {
        }

        void IBuild.Prepare()
        {
            createLogActions();
        }
    }
}
