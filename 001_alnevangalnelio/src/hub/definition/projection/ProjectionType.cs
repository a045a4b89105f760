namespace alnevan.galnelio.hub.definition.projection
{
  /// <summary>
  /// The stored names that pick a projection's subclass.
  /// </summary>
  public static class ProjectionType
  {
    public const string Boolean = nameof(Boolean);
    public const string Integer = nameof(Integer);
    public const string Text = nameof(Text);
    public const string Number = nameof(Number);
    public const string Date = nameof(Date);
    public const string DateTime = nameof(DateTime);
    public const string Time = nameof(Time);
  }
}
