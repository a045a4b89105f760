using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.logaction;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Menu action settings for a log, stored in the shared property store; each setter writes
    /// through to the store, and onPropertiesSet rebuilds the cached child objects from it.
    /// </summary>
    public class LogActionInfo : Propertied
    {
        /// <summary>
        /// Keys under which each value lives in the property store; renaming one makes values saved
        /// under the old key unreadable.
        /// </summary>
        private static class Names
        {
            public const string LogActionInfo = "LogActionInfo";
            public const string EnabledWhen = "EnabledWhen";
            public const string VisibleWhen = "VisibleWhen";
            public const string Label = "Label";
            public const string LogAction = "LogAction";
            public const string IsItemsAction = "IsItemsAction";
            public const string MultiSelect = "MultiSelect";
            public const string AllowFlatFolder = "AllowFlatFolder";
            public const string MinimumSelections = "MinimumSelections";
            public const string MaximumSelections = "MaximumSelections";
            public const string Name = "Name";
            public const string NamedAction = "NamedAction";
            public const string LogActions = "LogActions";
            public const string PromptInfo = "PromptInfo";
            public const string Criteria = "Criteria";
        }

        /// <summary>
        /// The condition collections hold at most one condition through the fluent setters, because
        /// each setter clears the collection before adding.
        /// </summary>
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _visibleWhen;

        /// <summary>
        /// A condition (if necessary) that will
        /// cause this menu item to be disabled if it
        /// is not met.
        /// </summary>
        /// <returns>The first condition, or null if there is none.</returns>
        public Condition EnabledWhen()
        {
            // Only the first condition counts, so extra conditions added to the stored collection
            // by other means are ignored here.
            return _enabledWhen?.FirstOrDefault();
        }

        /// <summary>
        /// A condition for whether this menu item
        /// is enabled per conditional logic rules.
        /// </summary>
        /// <param name="enabledWhen"></param>
        /// <returns>This LogActionInfo, in a fluent pattern.</returns>
        public LogActionInfo EnabledWhen(Condition enabledWhen)
        {
            // Clear first so the setter replaces rather than appends; passing null leaves an empty
            // collection in place, not a missing one, and the getter then returns null.
            _enabledWhen?.Clear();

            if (enabledWhen == null) return this;
            
            // The collection is created lazily under its own key, so a store with no enable
            // condition carries no EnabledWhen entry at all.
            if (_enabledWhen == null)
                _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
            _enabledWhen.Add(enabledWhen);
            return this;
        }

        /// <summary>
        /// A condition (if necessary) that will
        /// cause this menu item to not be visible (not 
        /// included in the context menu list).
        /// </summary>
        /// <returns>The first condition, or null if there is none.</returns>
        public Condition VisibleWhen()
        {
            return _visibleWhen?.FirstOrDefault();
        }

        /// <summary>
        /// A condition for whether this menu item
        /// is visible (included in the context menu
        /// list) per conditional logic rules.
        /// </summary>
        /// <param name="visibleWhen"></param>
        /// <returns>This LogActionInfo, in a fluent pattern.</returns>
        public LogActionInfo VisibleWhen(Condition visibleWhen)
        {
            // Same replace-not-append rule as EnabledWhen: clear, then add only a non-null
            // condition.
            _visibleWhen?.Clear();

            if (visibleWhen == null) return this;

            if (_visibleWhen == null)
                _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
            _visibleWhen.Add(visibleWhen);
            return this;
        }

        private ActionCriteria _criteria;

        public ActionCriteria Criteria()
        {
            return _criteria;
        }

        public LogActionInfo Criteria(ActionCriteria criteria)
        {
            _criteria = criteria;
            // The cached object and the stored properties are set together so that a reload
            // through onPropertiesSet yields the same criteria; null removes or blanks the stored
            // entry.
            Properties.Properties(Names.Criteria, criteria?.Properties);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LogActionInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        protected PromptInfo _promptInfo;

        public PromptInfo PromptInfo()
        {
            return _promptInfo;
        }

        public LogActionInfo PromptInfo(PromptInfo promptInfo)
        {
            // Kept in step with the store for the same reason as Criteria; Culturize relies on
            // this field being set when a prompt exists.
            _promptInfo = promptInfo;
            Properties.Properties(Names.PromptInfo, promptInfo?.Properties);
            return this;
        }


        protected LogAction _logAction;

        public LogAction LogAction()
        {
            return _logAction;
        }

        public LogActionInfo LogAction(LogAction logAction)
        {
            // The field always tracks the argument, but the store gets a one-item collection under
            // the LogAction key, which onPropertiesSet reads back with FirstOrDefault.
            _logAction = logAction;
            if (logAction != null)
            {
                // Properties.New creates the child entry itself, so the local collection needs no
                // further storing after Add.
                var collection = new LogActionCollection(Properties.New(Names.LogAction));
                collection.Add(logAction);
            }
            else
            {
                Properties.Properties(Names.LogAction, (PropertyCollection) null);
            }
            return this;
        }
        
        public bool MultiSelect()
        {
            // An unset value reads as false, so actions are single-select unless switched on.
            return Properties.BoolOrDefault(Names.MultiSelect, false).Value;
        }

        public LogActionInfo MultiSelect(bool multiSelect)
        {
            Properties.Bool(Names.MultiSelect, multiSelect);
            return this;
        }
        
        /// <summary>
        /// If flat folder is not allowed, attempting to apply the logaction to 
        /// a container relation and any child objects of type Folder will cause
        /// an exception to be thrown..
        /// </summary>
        /// <returns>True if flat folders can be selected, false otherwise.</returns>
        public bool AllowFlatFolder()
        {
            // An unset value reads as true, so flat folders are allowed unless switched off.
            return Properties.BoolOrDefault(Names.AllowFlatFolder, true).Value;
        }
        
        /// <summary>
        /// If flat folder is not allowed, attempting to apply the logaction to 
        /// a container relation and any child objects of type Folder will cause
        /// an exception to be thrown..
        /// </summary>
        /// <param name="allowFlatFolder"></param>
        /// <returns>LogActionInfo</returns>
        public LogActionInfo AllowFlatFolder(bool allowFlatFolder)
        {
            Properties.Bool(Names.AllowFlatFolder, allowFlatFolder);
            return this;
        }

        public int MinimumSelections()
        {
            // With nothing stored, at least one selection is required and there is no upper bound
            // (int.MaxValue). The setters do not check that the minimum is at most the maximum.
            return Properties.IntOrDefault(Names.MinimumSelections, 1).Value;
        }

        public int MaximumSelections()
        {
            return Properties.IntOrDefault(Names.MaximumSelections, int.MaxValue).Value;
        }

        public LogActionInfo MinimumSelections(int value)
        {
            Properties.Int(Names.MinimumSelections, value);
            return this;
        }

        public LogActionInfo MaximumSelections(int value)
        {
            Properties.Int(Names.MaximumSelections, value);
            return this;
        }


        /// <summary>
        /// Is the action applied to the relation's children rather
        /// thanthe relation itself.
        /// </summary>
        /// <returns></returns>
        public bool? IsItemsAction()
        {
            // Returns null when unset, so callers can tell "not specified" from an explicit false.
            return Properties.BoolOrDefault(Names.IsItemsAction);
        }

        public LogActionInfo IsItemsAction(bool? isItemsAction)
        {
            // Passing null stores the unset state and so clears any earlier value.
            Properties.Bool(Names.IsItemsAction, isItemsAction);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public LogActionInfo Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// The named command.
        /// </summary>
        /// <returns></returns>
        public string NamedAction()
        {
            return Properties.String(Names.NamedAction);
        }

        public LogActionInfo NamedAction(string namedAction)
        {
            Properties.String(Names.NamedAction, namedAction);
            return this;
        }

        private LogActionInfoCollection _logActions;

        public IEnumerable<LogActionInfo> LogActions()
        {
            // Never returns null; with no child actions stored, an empty sequence comes back.
            return _logActions ?? (IOrdered<LogActionInfo>) OrderedHelper<LogActionInfo>.Empty;
        }

        /// <summary>
        /// Unlike LogAction(LogAction), this appends a child action each call instead of replacing
        /// one.
        /// </summary>
        public LogActionInfo LogAction(LogActionInfo logActionInfo)
        {
            if (_logActions == null)
            {
                _logActions = new LogActionInfoCollection(Properties.New(Names.LogActions));
            }

            _logActions.Add(logActionInfo);
            return this;
        }

        #region Construction

        public LogActionInfo() : base(Names.LogActionInfo) { }

        public LogActionInfo(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Rebuilds every cached child object from the store after the properties are assigned;
        /// children missing from the store leave their field untouched.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var whenConditions = Properties.Properties(Names.EnabledWhen);

            if (whenConditions != null)
                _enabledWhen = new ConditionCollection(whenConditions);

            var visibleWhenConditions = Properties.Properties(Names.VisibleWhen);

            if (visibleWhenConditions != null)
                _visibleWhen = new ConditionCollection(visibleWhenConditions);

            var logActionProperties = Properties.Properties(Names.LogAction);

            if (logActionProperties != null)
            {
                var collection = new LogActionCollection(logActionProperties);
                // Only the first stored log action is used, matching the one-item collection the
                // setter writes.
                _logAction = collection.FirstOrDefault();
            }

            var logActionsProperties = Properties.Properties(Names.LogActions);
            if (logActionsProperties != null)
            {
                _logActions = new LogActionInfoCollection(logActionsProperties);
            }

            var promptInfoProperties = Properties.Properties(Names.PromptInfo);
            if (promptInfoProperties != null)
                _promptInfo = new PromptInfo(promptInfoProperties);

            var criteriaProperties = Properties.Properties(Names.Criteria);
            if (criteriaProperties != null)
                _criteria = new ActionCriteria(criteriaProperties);
        }

        /// <summary>
        /// Replaces the action label and the prompt label with the tokenizer's output; the
        /// tokenizer must accept a null label when none is set, and it must not be null.
        /// </summary>
        public void Culturize(Func<string,string> tokenizer)
        {
            Label(tokenizer.Invoke(Label()));
            if (PromptInfo() != null)
            {
                PromptInfo().Label(tokenizer.Invoke(PromptInfo().Label()));
            }
        }

        #endregion
    }
}
