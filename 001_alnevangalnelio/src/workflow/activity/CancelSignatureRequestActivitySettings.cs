namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings related to canceling a signature request for a portable attribute view within a BLOX attribute.
    /// </summary>
    public class CancelSignatureRequestActivitySettings : ActivitySettings
    {
        /// <summary>
        /// Name of the target workflow action to execute after the signature process have completed.
        /// </summary>
        public string CompletedTargetWorkflowAction { get; set; }

        /// <summary>
        /// Canceled reason
        /// </summary>
        public string CanceledReason { get; set; }

        /// <summary/>
        public CancelSignatureRequestActivitySettings(){}

        /// <summary/>
        public CancelSignatureRequestActivitySettings(CancelSignatureRequestActivitySettings cancelSignatureRequestActivitySettings, bool copyKeys)
        {
            // copyKeys is accepted to match the helper's call shape but no field here depends on
            // it.
            this.CompletedTargetWorkflowAction = cancelSignatureRequestActivitySettings.CompletedTargetWorkflowAction;
            this.CanceledReason = cancelSignatureRequestActivitySettings.CanceledReason;
        }
    }
}
