using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.condition;
using alnevan.galnelio.script;
using alnevan.galnelio.task.notification;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings for invoking a dynamic workflow activities.
    /// </summary>
    public class InvokeMethodActivitySettings : ActivitySettings
    {
        /// <summary/>
        private string _className;
        /// <summary/>
        private string _methodName;
        /// <summary/>
        private ScriptSettings _platformScript;
        /// <summary/>
        private List<Conditional> _conditions;

        /// <summary>
        /// Name of the class to invoke.
        /// </summary>
        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        /// <summary>
        /// Name of the method to invoke.
        /// </summary>
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        /// <summary>
        /// Platformscript settings to execute.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript;}
            set { _platformScript = value; }
        }

        /// <summary>
        /// Conditional structue to use when the activity is enabled and executed.
        /// </summary>
        public List<Conditional> Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary/>
        public InvokeMethodActivitySettings()
        {
            // Both members start non-null for new settings.
            this.PlatformScript = new ScriptSettings();
            this.Conditions = new List<Conditional>();
        }

        /// <summary/>
        public InvokeMethodActivitySettings(InvokeMethodActivitySettings invokeMethodActivitySettings)
        {
            // Class and method names are copied; the script and conditions are deep-copied below.
            this.ClassName = invokeMethodActivitySettings.ClassName;
            this.MethodName = invokeMethodActivitySettings.MethodName;
            // Null stays null here, unlike the parameterless constructor, which always supplies a
            // script.
            if (invokeMethodActivitySettings.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(invokeMethodActivitySettings.PlatformScript);
            }
            
            this.Conditions = new List<Conditional>();
            if ((invokeMethodActivitySettings.Conditions != null) && (invokeMethodActivitySettings.Conditions.Any()))
            {
                foreach (Conditional @when in invokeMethodActivitySettings.Conditions)
                {
                    this.Conditions.Add(new Conditional(@when));
                }
            }
        }
    }
}
