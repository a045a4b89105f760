namespace alnevan.galnelio.kpi.onboarding
{
    /// <summary>
    /// Responses of the resolved company in the scope of the Onboarding workflow.
    /// </summary>
    public enum CompanyStatus
    {
        /// <summary>
        /// The company does not yet exist in the system lookup.
        /// </summary>
        New,

        /// <summary>
        /// The company already exists in the currently configured host domain
        /// </summary>
        Existing,
    }
}
