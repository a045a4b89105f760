using alnevan.galnelio.entity;



namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// For the most part, this object actually tracks the definition of the current StepGroup
    /// that an instance is in.  However it can also be a manual step.
    /// This starts out just being a vehicle used for XML [de]serialization (on the client side)
    /// </summary>
    public class WorkflowStep
    {
		//========================= FIELDS	=========================
		EntityKey         	 _key;
		string               _previousStepName;
		WorkflowStepDef      _stepDefinition;


        //========================= PROTOTYPES =========================
        //---------------------- CONSTRUCTION -----------------------
        public WorkflowStep()
        {
            // A new step starts with an empty key rather than null.
            this.Key = new EntityKey();
        }


        public WorkflowStep(WorkflowStepDef stepDef)
        {
            this.Key = new EntityKey();
            this.StepDefinition = stepDef;
        }


        /// <summary>
        /// The step definition is shared, not cloned, so edits to it show up in both steps. Key is
        /// copied only when copyKeys is true; otherwise it stays null, unlike the other
        /// constructors, which set an empty key.
        /// </summary>
        public WorkflowStep(WorkflowStep step, bool copyKeys)
        {
            this.StepDefinition = step.StepDefinition;

            if (copyKeys == true && step.Key != null)
                this.Key = new EntityKey(step.Key);

            this.PreviousStepName = step.PreviousStepName;
        }


        //------------------------- PUBLIC -------------------------
        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> uniquely identifying this <see cref="WorkflowStep"/>
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }


        /// <summary>
        /// Gets or sets the name of the previous <see cref="WorkflowStep"/>
        /// </summary>
        public string PreviousStepName
        {
            get { return _previousStepName; }
            set { _previousStepName = value; }
        }


        /// <summary>
        /// Gets or sets the <see cref="WorkflowStepDef"/> to which this <see cref="WorkflowStep"/> applies.
        /// </summary>
        public WorkflowStepDef StepDefinition
        {
            get { return _stepDefinition; }
            set { _stepDefinition = value; }
        }
    }
}
