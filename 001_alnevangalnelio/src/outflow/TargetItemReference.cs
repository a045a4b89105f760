namespace alnevan.galnelio.outflow
{
  /// <summary>
  /// A reference of a target item: its type, description and file, with the file's details when
  /// the service sends them.
  /// </summary>
  public class TargetItemReference
  {
    public string Type { get; set; }

    public string Description { get; set; }

    public long FileId { get; set; }

    public TargetFileItem FileItem { get; set; }
  }
}
