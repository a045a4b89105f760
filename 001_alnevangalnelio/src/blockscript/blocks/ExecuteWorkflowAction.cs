/*
 * Script block holding a WorkflowAction string, a PostAction of the UI Action type and a
 * BooleanValue string; Copy builds a new block through the copy constructor.
 */
using System;
using alnevan.galnelio.ui.action;


namespace alnevan.galnelio.blockscript.blocks
{
    public class ExecuteWorkflowAction : Block
    {
        public override string BlockName { get { return "ExecuteWorkflowAction"; } }

        private string _workflowAction;
        public string WorkflowAction { get { return _workflowAction; } set { _workflowAction = value; } }

        /// <summary>
        /// Written with its full namespace because the System import also brings in System.Action,
        /// and a bare Action would be ambiguous between the two.
        /// </summary>
        private alnevan.galnelio.ui.action.Action _postAction;
        public alnevan.galnelio.ui.action.Action PostAction { get { return _postAction; } set { _postAction = value; } }

        private string _booleanValue;
        public string BooleanValue { get { return _booleanValue; } set { _booleanValue = value; } }

        public ExecuteWorkflowAction() : base() { }
        /// <summary>
        /// Assigns the three members directly; PostAction is handed over as is rather than rebuilt,
        /// while the two strings are immutable.
        /// </summary>
        public ExecuteWorkflowAction(ExecuteWorkflowAction action)
        {
            WorkflowAction = action.WorkflowAction;
            PostAction = action.PostAction;
            BooleanValue = action.BooleanValue;
        }

        public override Block Copy()
        {
            return new ExecuteWorkflowAction(this);
        }

    }
}
