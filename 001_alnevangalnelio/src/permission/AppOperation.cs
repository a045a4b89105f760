/*
 * String names of application operations such as Add, View or OpenApp, each equal to its member
 * name. They are plain strings rather than an enum, so comparisons are by text and a misspelled
 * value matches nothing.
 */
namespace alnevan.galnelio.permission
{
    public static class AppOperation
    {
        public const string Add = "Add";
        public const string Edit = "Edit";
        public const string Delete = "Delete";
        public const string View = "View";
        public const string Import = "Import";
        public const string Configure = "Configure";
        public const string Export = "Export";
        public const string CommunityAdd = "CommunityAdd";
        public const string EditMembers = "EditMembers";
        public const string Generate = "Generate";
        public const string Grant = "Grant";
        public const string Revoke = "Revoke";
        public const string Create = "Create";
        public const string OpenApp = "OpenApp";
    }
}
