using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.condition;
using alnevan.galnelio.script;
using alnevan.galnelio.task.notification;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings for executing a platform script.
    /// Platform script is configured in the activity
    /// </summary>
    public class ExecuteScriptActivitySettings : ActivitySettings
    {
        /// <summary/>
        private ScriptSettings _platformScript;
        /// <summary/>
        private List<Conditional> _conditions;

        /// <summary>
        /// Platformscript settings to execute.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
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
        public ExecuteScriptActivitySettings()
        {
            // Both members start non-null so the script and conditions can be filled in directly.
            this.PlatformScript = new ScriptSettings();
            this.Conditions = new List<Conditional>();
        }

        /// <summary/>
        public ExecuteScriptActivitySettings(ExecuteScriptActivitySettings executeScriptActivitySettings)
        {
            // A null source script stays null on the copy instead of getting a default instance.
            if (executeScriptActivitySettings.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(executeScriptActivitySettings.PlatformScript);
            }

            // The conditions list is always recreated; each condition is cloned so the copies are
            // independent.
            this.Conditions = new List<Conditional>();
            if ((executeScriptActivitySettings.Conditions != null) && (executeScriptActivitySettings.Conditions.Any()))
            {
                foreach (Conditional @when in executeScriptActivitySettings.Conditions)
                {
                    this.Conditions.Add(new Conditional(@when));
                }
            }
        }
    }
}
