/*
 * The base navigation entry over a property collection. Its Target reads as empty when unset, and
 * the protected name constructor lets subtypes such as FolderNavigationItem use their own property
 * name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.account.preferences.navigation
{
    public class NavigationItem : Propertied
    {
        public string Target()
        {
            return Properties.String("Target") ?? string.Empty;
        }

        public NavigationItem Target(string target)
        {
            Properties.String("Target", target);
            return this;
        }

        public NavigationItem()
            : base("NavigationItem")
        {
        }

        public NavigationItem(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        protected NavigationItem(string name)
            : base(name)
        {
        }
    }
}
