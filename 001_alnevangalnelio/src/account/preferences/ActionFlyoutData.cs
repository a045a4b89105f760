/*
 * Holds a flyout's name and its default action in two plain fields, both null until set.
 */
namespace alnevan.galnelio.account.preferences
{
    public class ActionFlyoutData
    {
        // Fields

        private string _name;
        private string _defaultAction;


        // Properties

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string DefaultAction
        {
            get => _defaultAction;
            set => _defaultAction = value;
        }
    }
}
