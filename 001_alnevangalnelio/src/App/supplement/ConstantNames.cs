/*
 * Action names that the Create factories compare with each property collection's PropertyName.
 */
namespace alnevan.galnelio.app.supplement
{
    public class ConstantNames {
        public const string Add = "Add";
        public const string Update = "Update";
        public const string Copy = "Copy";
        public const string Remove = "Remove";
    }
}
