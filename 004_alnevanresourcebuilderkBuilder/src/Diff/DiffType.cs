namespace alnevan.resourcebuilder.kBuilder.Diff;

/// <summary>
/// What a block of a diff does to the first file: lines added, removed or changed (the "a", "d"
/// and "c" of a normal diff).
/// </summary>
public enum DiffType
{
    Add,
    Remove,
    Change
}
