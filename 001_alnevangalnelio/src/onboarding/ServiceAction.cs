namespace alnevan.galnelio.onboarding
{
    /// <summary>
    /// The actions of the onboarding service routes that the invitation template calls name.
    /// </summary>
    public static class ServiceAction
    {
        public const string AddTemplate = "AddTemplate";
    }
}
