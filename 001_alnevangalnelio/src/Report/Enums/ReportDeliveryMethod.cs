namespace alnevan.galnelio.report.enums;

/// <summary>
/// Defines how report notification is delivered.
/// </summary>
public enum ReportDeliveryMethod
{
    /// <summary>
    /// Use domain setting to deliver report notification. Default setting is to use File Manager.
    /// </summary>
    Default,
    /// <summary>
    /// Sends report notification via messaging
    /// </summary>
    Message,
    /// <summary>
    /// Sends report notification via file manager
    /// </summary>
    FileManager
}
