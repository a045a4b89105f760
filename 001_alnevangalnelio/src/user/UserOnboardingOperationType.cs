namespace alnevan.galnelio.user
{
    /// <summary>
    /// The onboarding operation that runs.
    /// </summary>
    public enum UserOnboardingOperationType
    {
        Default
    }
}
