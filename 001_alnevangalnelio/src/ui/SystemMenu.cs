/*
 * Compile-time string keys naming the main, personal and utility system menus.
 */
namespace alnevan.galnelio.ui
{
    public class SystemMenu
    {
        public const string Main = "alnevan_MainMenu";
        public const string Personal = "alnevan_Personal.alnevan_PersonalMainMenu";
        public const string Utility = "alnevan_Utility.alnevan_UtilityMainMenu";
    }
}
