/*
 * Adds every setting of one collection into another, replacing same-named entries with the very
 * instances rather than copies.
 */
namespace alnevan.galnelio.setting
{
    public static class SettingHelper
    {
        public static void Merge(SettingCollection from, SettingCollection into)
        {
            foreach (Setting setting in from)
            {
                into.Add(setting);
            }
        }
    }
}
