/*
 * Three sets of names for service XML: request envelopes with execute, save and get sections,
 * result envelopes, and options.
 */
namespace alnevan.galnelio.service.loader
{
    public static class ServiceRequestXml
    {
        public const string Request = "Request";
        public const string Requests = "Requests";
        public const string Execute = "Execute";
        public const string Executes = "Executes";
        public const string Save = "Save";
        public const string Saves = "Saves";
        public const string Get = "Get";
        public const string Gets = "Gets";
    }

    /// <summary>
    /// The singular and plural names for the result envelope.
    /// </summary>
    public static class ServiceResultXml
    {
        public const string Result = "Result";
        public const string Results = "Results";
    }

    /// <summary>
    /// Names for service options: an Options element and two switches, one for compression and one
    /// for packing.
    /// </summary>
    public static class ServiceXml
    {
        public const string Options = "Options";
        public const string DisableCompression = "DisabledCompression";
        public const string DisablePacking = "DisablePacking";
    }
}
