/*
 * Chooses the navigation item class from a property collection's PropertyName, so loaded items
 * come back as their stored type. Any other name returns null, and a null collection throws.
 */
namespace alnevan.galnelio.account.preferences.navigation
{
    public static class NavigationItemFactory
    {
        public static NavigationItem Create(alnevan.galnelio.property.PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "NavigationItem":

                    return new NavigationItem(properties);

                case "ContainerNavigationItem":

                    return new ContainerNavigationItem(properties);

                case "FolderNavigationItem":

                    return new FolderNavigationItem(properties);
            }

            return null;
        }
    }
}
