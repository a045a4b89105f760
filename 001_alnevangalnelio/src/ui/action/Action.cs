using alnevan.galnelio.appresource;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.script;
using alnevan.galnelio.message;
using alnevan.galnelio.parameter;
using alnevan.galnelio.loader;
using alnevan.galnelio.hook;

namespace alnevan.galnelio.ui.action
{
    /// <summary>
    /// Represent an action to perform.
    /// </summary>
    [Loader(typeof(ActionLoader))]
    public class Action : AppResourceBase
    {
        /// <summary>
        /// Represnet the file from which the method is specified.
        /// </summary>
        private string _ref;
        /// <summary>
        /// Represent the target type of transformation for this action.
        /// </summary>
        private TargetType _targetType;
        /// <summary>
        /// Represents how how the target of this action will be determined.
        /// </summary>
        private TargetResolutionType _targetResolutionType;
        /// <summary>
        /// Represnet the target of the action ( like attribute-name ).
        /// </summary>
        private string _target;
        /// <summary>
        /// Represent the type of server method performed.
        /// </summary>
        private Operation _operation;
        /// <summary>
        /// Represent the parameter list send to server method.
        /// </summary>
        private ParameterCollection _parameters;
        /// <summary>
        /// Represent the message to confirm before performing the action.
        /// </summary>
        private ConfirmationMessage _confirmation;
        /// <summary>
        /// Represent the message to notify
        /// </summary>
        private NotificationMessage _completeNotification;
        /// <summary>
        /// Represents the scope for this action.
        /// </summary>
        private TargetType _scope;
        /// <summary>
        /// represents the scope target for this action.
        /// </summary>
        private string _scopeTarget;
        /// <summary>
        /// Represent the event only when need.
        /// </summary>
        private List<Event> _events;
        /// <summary>
        /// Represent conditions specifying which entities that acton will provide the target for. 
        /// </summary>
        private List<alnevan.galnelio.condition.Conditional> _targetWhere;
        /// <summary>
        /// Represent host-side script
        /// </summary>
        private alnevan.galnelio.script.ScriptSettings _hostScript;
        /// <summary>
        /// Represent host-side hook
        /// </summary>
        private List<HostHook> _hostHooks;
        /// <summary>
        /// Represent command actions
        /// </summary>
        private List<CommandAction> _commandActions;
        /// <summary>
        /// Get ot set the _ref
        /// </summary>
        public string Ref
        {
            get
            {
                return _ref;
            }
            set
            {
                _ref = value;
            }
        }
        /// <summary>
        /// Get or set the _targetType
        /// </summary>
        public TargetType TargetType
        {
            get
            {
                return _targetType;
            }
            set
            {
                _targetType = value;
            }
        }
        /// <summary>
        /// Get or set the _targetResolutionType
        /// </summary>
        public TargetResolutionType TargetResolutionType
        {
            get
            {
                return _targetResolutionType;
            }
            set
            {
                _targetResolutionType = value;
            }
        }
        /// <summary>
        /// Get or set the _target.
        /// </summary>
        public string Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }
        /// <summary>
        /// Get or set the _operation
        /// </summary>
        public Operation Operation
        {
            get
            {
                return _operation;
            }
            set
            {
                _operation = value;
            }
        }
        /// <summary>
        /// Get or set the _parameters.
        /// </summary>
        public ParameterCollection Parameters
        {
            // Parameters is never null when read, because a missing collection is created on first
            // access. The same lazy creation applies to the other list properties below.
            get
            {
                if (_parameters == null)
                {
                    _parameters = new ParameterCollection();
                }
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }
        /// <summary>
        /// Get or set the _confirmation message.
        /// </summary>
        public ConfirmationMessage Confirmation
        {
            get
            {
                return _confirmation;
            }
            set
            {
                _confirmation = value;
            }
        }
        /// <summary>
        /// Get or set the _completeNotification.
        /// </summary>
        public NotificationMessage CompleteNotification
        {
            get
            {
                return _completeNotification;
            }
            set
            {
                _completeNotification = value;
            }
        }
        /// <summary>
        /// Get or set the _scope.
        /// </summary>
        public TargetType Scope
        {
            get
            {
                return _scope;
            }
            set
            {
                _scope = value;
            }
        }
        /// <summary>
        /// Get or set the _scopeTarget.
        /// </summary>
        public string ScopeTarget
        {
            get
            {
                return _scopeTarget;
            }
            set
            {
                _scopeTarget = value;
            }
        }
        /// <summary>
        /// Get or set the _events.
        /// </summary>
        public List<Event> Events
        {
            get
            {
                if (_events == null)
                {
                    _events = new List<Event>();
                }
                return _events;
            }
            set
            {
                _events = value;
            }
        }
        /// <summary>
        /// Get or set the _targetWhere.
        /// </summary>
        public List<alnevan.galnelio.condition.Conditional> TargetWhere
        {
            get
            {
                if (_targetWhere == null)
                {
                    _targetWhere = new List<alnevan.galnelio.condition.Conditional>();
                }
                return _targetWhere;
            }
            set
            {
                _targetWhere = value;
            }
        }
        /// <summary>
        /// Get or set the _hostScript
        /// </summary>
        public alnevan.galnelio.script.ScriptSettings HostScript
        {
            get
            {
                if (_hostScript == null)
                {
                    _hostScript = new alnevan.galnelio.script.ScriptSettings();
                }
                return _hostScript;
            }
            set
            {
                _hostScript = value;
            }
        }

        /// <summary>
        /// Get or set the _hostHook.
        /// </summary>
        public List<alnevan.galnelio.hook.HostHook> HostHooks
        {
            get
            {
                if (_hostHooks == null)
                {
                    _hostHooks = new List<alnevan.galnelio.hook.HostHook>();
                }
                return _hostHooks;
            }
            set
            {
                _hostHooks = value;
            }
        }

        /// <summary>
        /// Get or set the _commandActions.
        /// </summary>
        public List<CommandAction> CommandActions
        {
            get
            {
                if (_commandActions == null)
                {
                    _commandActions = new List<CommandAction>();
                }
                return _commandActions;
            }
            set
            {
                _commandActions = value;
            }
        }

        /// <summary>
        /// Constructor for the action.
        /// </summary>
        public Action()
        {
            // A new action starts out empty by IsEmpty's rules: every type is Default and every
            // string is empty.
            TargetType = galnelio.ui.action.TargetType.Default;
            TargetResolutionType = galnelio.ui.action.TargetResolutionType.Default;
            Operation = galnelio.ui.action.Operation.Default;
            Scope = galnelio.ui.action.TargetType.Default;
            Ref = string.Empty;
            Name = string.Empty;
            Target = string.Empty;
            ScopeTarget = string.Empty;
        }
        /// <summary>
        /// Constructor for creating a new action from the specified action.
        /// </summary>
        /// <param name="action">The action to copy from.</param>
        public Action(Action action):base(action)
        {
            TargetType = action.TargetType;
            TargetResolutionType = action.TargetResolutionType;
            Operation = action.Operation;
            Scope = action.Scope;
            Ref = action.Ref;
            Target = action.Target;
            ScopeTarget = action.ScopeTarget;
            if (action._parameters?.Any() == true)
            {
                _parameters = new ParameterCollection(action._parameters);
            }

            if (action._events?.Any() == true)
            {
                _events = new List<Event>();
                foreach (var item in action._events)
                {
                    _events.Add(new Event(item));
                }
            }

            if (action._targetWhere?.Any() == true)
            {
                _targetWhere = new List<Conditional>();
                foreach (var item in action._targetWhere)
                {
                    _targetWhere.Add(new Conditional(item));
                }
            }
            if (action.Confirmation != null)
            {
                Confirmation = new ConfirmationMessage(action.Confirmation);
            }

            if (action.CompleteNotification != null)
            {
                CompleteNotification = new NotificationMessage(action.CompleteNotification);
            }

            // Reading Parameters on the source always yields a collection, so this check always
            // passes. It rebuilds the parameters copied just above from the source again.
            if (action.Parameters != null)
            {
                Parameters = new alnevan.galnelio.parameter.ParameterCollection(action.Parameters);
            }
            else
            {
                Parameters = new alnevan.galnelio.parameter.ParameterCollection();
            }

            if (action._hostScript != null)
            {
                _hostScript = new alnevan.galnelio.script.ScriptSettings(action._hostScript);
            }

            if (action._hostHooks?.Any() == true)
            {
                _hostHooks = new List<HostHook>();
                foreach (var item in action._hostHooks)
                {
                    _hostHooks.Add(new HostHook(item));
                }
            }

            if (action._commandActions?.Any() == true)
            {
                _commandActions = new List<CommandAction>();
                foreach (var item in action._commandActions)
                {
                    _commandActions.Add(new CommandAction(item));
                }
            }
        }
        
        /// <summary>
        /// Get to determine if the action is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Events, conditions, hooks, host script, messages and command actions play no
                // part here. An action holding only those still counts as empty.
                return ((TargetType == galnelio.ui.action.TargetType.Default)
                    && (TargetResolutionType == galnelio.ui.action.TargetResolutionType.Default)
                    && (Operation == galnelio.ui.action.Operation.Default)
                    && (Scope == galnelio.ui.action.TargetType.Default)
                    && String.IsNullOrEmpty(Ref)
                    && String.IsNullOrEmpty(Name)
                    && String.IsNullOrEmpty(Target)
                    && String.IsNullOrEmpty(ScopeTarget)
                    && (Parameters.Count == 0));
            }
        }
    }
    /// <summary>
    /// Additional action from possible javascript action
    /// </summary>
    public class CommandAction
    {
        /// <summary>
        /// Hold the _command
        /// </summary>
        private string _command;
        /// <summary>
        /// Hold the _action
        /// </summary>
        private Action _action;
        /// <summary>
        /// Hold the _processSource
        /// </summary>
        private ProcessSourceType _processSource;
        /// <summary>
        /// Get or set the _command
        /// </summary>
        public string Command
        {
            get
            {
                return _command;
            }
            set
            {
                _command = value;
            }
        }
        /// <summary>
        /// Get or set the _action
        /// </summary>
        public Action Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }
        /// <summary>
        /// Get or set the _processSource
        /// </summary>
        public ProcessSourceType ProcessSource
        {
            get
            {
                return _processSource;
            }
            set
            {
                _processSource = value;
            }
        }
        /// <summary>
        /// create the constructor
        /// </summary>
        public CommandAction()
        {
        }
        /// <summary>
        /// create the constructor
        /// </summary>
        /// <param name="commandAction">from command action</param>
        public CommandAction(CommandAction commandAction)
        {
            // Copies the command and process source, and deep-copies the action when there is one.
            Command = commandAction.Command;
            ProcessSource = commandAction.ProcessSource;
            if (commandAction.Action != null) {
                this.Action = new Action(commandAction.Action);
            }
        }
    }
}
