/*
 * XML names for save results: Save and Saves, an id, and the saved entries.
 */
namespace alnevan.galnelio.service.save.loader
{
    public static class SaveResultXml
    {
        public const string Save = "Save";
        public const string Saves = "Saves";
        public const string Id = "Id";
        public const string Entries = "Entries";
    }
}
