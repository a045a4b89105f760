namespace alnevan.resourcebuilder.kBuilder.Designers.EventMessages
{
  /// <summary>
  /// Message with no payload; publishing it is the whole signal to run SQL.
  /// </summary>
  public sealed class ExecuteSqlEventMessage
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ExecuteSqlEventMessage" /> class.
    /// </summary>
    public ExecuteSqlEventMessage()
    {
    }
  }
}
