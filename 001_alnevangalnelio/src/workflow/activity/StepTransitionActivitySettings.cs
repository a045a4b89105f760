using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings for executing "StepTransition" activites.
    /// </summary>
    public class StepTransitionActivitySettings : ActivitySettings
    {
        /// <summary/>
        private List<Conditional> _when;
        /// <summary/>
        private string _source;
        /// <summary/>
        private string _target;
        /// <summary/>
        private StepTransitionActivityType _stepTransitionActivityType;
        /// <summary/>
        private string _className;
        /// <summary/>
        private string _methodName;
        /// <summary/>
        private bool _exitCurrentStep;
        /// <summary/>
        private BooleanType _overrideParticipantMode;

        /// <summary>
        /// Conditional structue to use when the activity is enabled and executed.
        /// </summary>
        public List<Conditional> When
        {
            get { return _when; }
            set { _when = value; }
        }

        /// <summary>
        /// When "StepTransitionActivityType" is set to "Fixed" then this defined the source step to execute.
        /// </summary>
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// When "StepTransitionActivityType" is set to "Fixed" then this defines the target step to execute.
        /// </summary>
        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// The activity type.
        /// </summary>
        public StepTransitionActivityType StepTransitionActivityType
        {
            get { return _stepTransitionActivityType; }
            set { _stepTransitionActivityType = value; }
        }

        /// <summary>
        /// When "StepTransitionActivityType" is set to "Flexible" then this defines the name of the class containing 
        /// the method that determines what transitions to execute. This allows for a dynamic determination of which 
        /// source and target step to move.
        /// </summary>
        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        /// <summary>
        /// When "StepTransitionActivityType" is set to "Flexible" then this defines the name of the method that determines what 
        /// transitions to execute. This allows for a dynamic determination of which 
        /// source and target step to move.
        /// </summary>
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        /// <summary>
        /// Property that instructs to stay on the current step or not. Ff set to 'true', the current step will be closed. 
        /// If set to 'false', the current step will not be touched and the new target step will just be run in parallel.
        /// </summary>
        public bool ExitCurrentStep
        {
            get { return _exitCurrentStep; }
            set { _exitCurrentStep = value; }
        }

        /// <summary>
        /// Function: On/Critieria/Off. Used to override the Destination step Participant Mode. Allows for circumstances where source 
        /// participatns should carry to the dtination.
        /// </summary>
        public BooleanType OverrideParticipantMode
        {
            get { return _overrideParticipantMode; }
            set { _overrideParticipantMode = value; }
        }

        /// <summary/>
        public StepTransitionActivitySettings()
        {
            // New transitions close the current step by default; set this to false to run the
            // target step alongside it.
            this.ExitCurrentStep = true;
            this.When = new List<Conditional>();
        }

        /// <summary/>
        public StepTransitionActivitySettings(StepTransitionActivitySettings stepTransitionActivitySettings)
        {
            // Source/Target and ClassName/MethodName are both copied whatever
            // StepTransitionActivityType is, so the unused pair carries over as is.
            this.Source = stepTransitionActivitySettings.Source;
            this.Target = stepTransitionActivitySettings.Target;
            this.ClassName = stepTransitionActivitySettings.ClassName;
            this.MethodName = stepTransitionActivitySettings.MethodName;
            this.OverrideParticipantMode = stepTransitionActivitySettings.OverrideParticipantMode;
            this.StepTransitionActivityType = stepTransitionActivitySettings.StepTransitionActivityType;
            this.ExitCurrentStep = stepTransitionActivitySettings.ExitCurrentStep;

            // The copy always gets a non-null When list, even when the source has null. Each
            // condition is cloned so the two settings stay independent.
            this.When = new List<Conditional>();
            if ((stepTransitionActivitySettings.When != null) && (stepTransitionActivitySettings.When.Any()))
            {
                foreach (Conditional @when in stepTransitionActivitySettings.When)
                {
                    this.When.Add(new Conditional(@when));
                }
            }
        }
    }
}
