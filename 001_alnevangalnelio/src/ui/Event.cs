/*
 * Describes a UI event: a source action and its type, a parent scope and target, the target
 * actions to run, how they are executed, a list of conditions and an action to run once the event
 * completes. The copy constructor passes the source to the base class, then copies strings and
 * enum values directly and builds new Action, TargetAction and Conditional instances for the
 * nested objects. TargetActions and Where are created lazily on first read, so callers can append
 * to them without a null check.
 */
using alnevan.galnelio.appresource;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.ui
{
    [Loader(typeof(EventLoader))]
    public class Event : AppResourceBase
    {
        #region Private fields
        private string _ref;
        private Action _sourceAction;
        private string _sourceActionType;
        private TargetType _parentScope;
        private string _parentTarget;
        private List<TargetAction> _targetActions;
        private ActionExecutionMode _actionExecutionMode;
        private List<Conditional> _where;
        private Action _eventCompleteAction;
        #endregion

        #region Public properties
        /// <summary>
        /// refers and UIPlugin scope eventAction and AssetEntityTab scope action using refId
        /// </summary>
        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }
        public Action SourceAction
        {
            get { return _sourceAction; }
            set { _sourceAction = value; }
        }
        public string SourceActionType
        {
            get { return _sourceActionType; }
            set { _sourceActionType = value; }
        }

        public TargetType ParentScope
        {
            get { return _parentScope; }
            set { _parentScope = value; }
        }

        public string ParentTarget
        {
            get { return _parentTarget; }
            set { _parentTarget = value; }
        }

        /// <summary>
        /// Returns the backing list, creating an empty one when none is set; assigning null makes
        /// the next read create a new list.
        /// </summary>
        public List<TargetAction> TargetActions
        {
            get
            {
                if (_targetActions == null)
                {
                    _targetActions = new List<TargetAction>();
                }
                return _targetActions;
            }
            set { _targetActions = value; }
        }

        public ActionExecutionMode ActionExecutionMode
        {
            get { return _actionExecutionMode; }
            set { _actionExecutionMode = value; }
        }

        /// <summary>
        /// Same lazy creation as TargetActions: an empty list appears on first read when none has
        /// been assigned.
        /// </summary>
        public List<Conditional> Where
        {
            get
            {
                if (_where == null)
                {
                    _where = new List<Conditional>();
                }
                return _where;
            }
            set { _where = value; }
        }

        /// <summary>
        /// Specifies action to call after target action executes
        /// </summary>
        public Action EventCompleteAction
        {
            get { return _eventCompleteAction; }
            set { _eventCompleteAction = value; }
        }
        #endregion

        #region Constructors
        public Event()
        {
        }

        public Event(Event sourceEvent) :
            base(sourceEvent)
        {
            Ref = sourceEvent.Ref;
            // The source action is copied into a new Action only when present; otherwise
            // SourceAction stays null.
            if (sourceEvent.SourceAction != null)
            {
                SourceAction = new Action(sourceEvent.SourceAction);
            }
            SourceActionType = sourceEvent.SourceActionType;
            ParentScope = sourceEvent.ParentScope;
            ParentTarget = sourceEvent.ParentTarget;
            ActionExecutionMode = sourceEvent.ActionExecutionMode;

            // Reads the backing field, so copying never allocates an empty list on the source; a
            // null or empty source leaves the copy's list null until TargetActions is read.
            if (sourceEvent._targetActions?.Any() == true)
            {
                _targetActions = new List<TargetAction>();

                foreach (var targetAction in sourceEvent._targetActions)
                {
                    _targetActions.Add(new TargetAction(targetAction));
                }
            }

            // The completion action is copied only when present; otherwise it stays null.
            if (sourceEvent.EventCompleteAction != null)
            {
                EventCompleteAction = new Action(sourceEvent.EventCompleteAction);
            }

            // Conditions are copied one by one into new Conditional instances, and only when the
            // source has at least one.
            if (sourceEvent._where?.Any() == true)
            {
                _where = new List<Conditional>();

                foreach (Conditional conditional in sourceEvent._where)
                {
                    _where.Add(new Conditional(conditional));
                }
            }
        }
        #endregion
    }
}
