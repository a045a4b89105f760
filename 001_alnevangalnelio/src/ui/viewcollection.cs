/*
 * A list of View objects that also carries its own platform hooks and platform script settings.
 * The parameterless constructor starts both extras as empty instances. The copy constructor builds
 * a new View for each source view, a new PlatformHook for each source hook, and a new
 * ScriptSettings when the source has one.
 */
using System.Collections.Generic;

using alnevan.galnelio.hook;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Inherits List&lt;View&gt;, so views are added, removed and enumerated through the usual list
    /// members.
    /// </summary>
    public class ViewCollection : List<View>
    {
        #region properties

        #region PlatformHooks

        private List<PlatformHook> _platformHooks;

        public List<PlatformHook> PlatformHooks
        {
            get { return _platformHooks; }
            set { _platformHooks = value; }
        }
        #endregion

        #region PlatformScript

        private ScriptSettings _platformScript;

        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }
        #endregion

        #endregion

        #region constructors

        public ViewCollection()
        {
            PlatformHooks = new List<PlatformHook>();
            PlatformScript = new ScriptSettings();
        }

        /// <summary>
        /// A null source is accepted and gives an empty collection with an empty hook list.
        /// </summary>
        public ViewCollection(ViewCollection viewCollection)
        {
            // PlatformScript is not preset here, so it stays null unless the source has one,
            // unlike the parameterless constructor.
            PlatformHooks = new List<PlatformHook>();
            if (viewCollection != null)
            {
                // Views are copied in the source's order, each through the View copy constructor.
                foreach (View view in viewCollection)
                {
                    this.Add(new View(view));
                }
                if (viewCollection.PlatformHooks != null)
                {
                    foreach (PlatformHook platformHook in viewCollection.PlatformHooks)
                    {
                        PlatformHooks.Add(new PlatformHook(platformHook));
                    }
                }

                if (viewCollection.PlatformScript != null)
                {
                    PlatformScript = new ScriptSettings(viewCollection.PlatformScript);
                }
            }
        }
        #endregion
    }
}
