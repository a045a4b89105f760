/*
 * Holds the cancel and done actions of a step panel. Both actions stay null after the
 * parameterless constructor. The copy constructor clones each non-null action through Action's
 * copy constructor and leaves missing ones null, so callers must check for null before using
 * either.
 */
using alnevan.galnelio.ui.action;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Action here resolves to the type in alnevan.galnelio.ui.action. Adding using System would make
    /// the name ambiguous with System.Action.
    /// </summary>
    public class StepPanelSettings : ControlSettings
    {
        #region Constructor

        public StepPanelSettings()
        {
        }

        public StepPanelSettings(StepPanelSettings stepPanelSettings)
        {
            if (stepPanelSettings.CancelAction != null)
            {
                // A new Action is built instead of sharing the reference, so changing the copy's
                // cancel action does not change the source's.
                CancelAction = new Action(stepPanelSettings.CancelAction);
            }
            if (stepPanelSettings.DoneAction != null)
            {
                DoneAction = new Action(stepPanelSettings.DoneAction);
            }
        }

        #endregion

        #region Properties

        public Action CancelAction
        {
            get { return _cancelAction; }
            set { _cancelAction = value; }
        }

        public Action DoneAction
        {
            get { return _doneAction; }
            set { _doneAction = value; }
        }

        #endregion

        #region Private Fields

        private Action _cancelAction;
        private Action _doneAction;
        #endregion
    }
}
