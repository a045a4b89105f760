namespace alnevan.galnelio.hub.definition.visual;

public enum ReferencesDisplayMode
{
    /// <summary>
    /// Default display mode which is 'Grid' for now
    /// </summary>
    Default,

    /// <summary>
    /// Grid is one; Default, at zero, is documented as displaying as a grid.
    /// </summary>
    Grid,

    Thumbnail
}
