namespace alnevan.galnelio.app.launch;

/// <summary> 
/// Defines the display mode in which an Launched Item's view will be displayed. 
/// </summary>
public enum LaunchDisplayMode
{
    /// <summary> 
    /// Default option. 
    /// </summary>
    Default,
    /// <summary> 
    /// The view will be displayed within a modal window. 
    /// </summary>
    Modal,
    /// <summary> 
    /// No option is specified. If this is used, then no view will be displayed. This creates a backgroud Launch..
    /// </summary>
    None
}
