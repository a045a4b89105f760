namespace alnevan.galnelio.navigation
{
    /// <summary>
    /// The commands of the navigation feature.
    /// </summary>
    public enum NavigationCommand
    {
        GetNavigationLink,
        GetNavigationPath
    }
}
