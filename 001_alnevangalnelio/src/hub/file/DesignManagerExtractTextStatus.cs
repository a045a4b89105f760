/*
 * Status strings for design-manager text extraction; NotSupported's value contains a space, so
 * compare against the constant, not the member name.
 */
namespace alnevan.galnelio.hub.file
{
    public static class DesignManagerExtractTextStatus
    {
        public const string Pending = "Pending";
        public const string Rendering = "Rendering";
        public const string Partial = "Partial";
        public const string Complete = "Complete";
        public const string NotSupported = "Not Supported";
        public const string Failed = "Failed";
    }
}
