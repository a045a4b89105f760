namespace alnevan.resourcebuilder.kBuilder.Designers.EventMessages
{
  /// <summary>
  /// Message with no payload; publishing it is the whole signal to open SQL configuration.
  /// </summary>
  public sealed class ConfigureSqlEventMessage
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigureSqlEventMessage" /> class.
    /// </summary>
    public ConfigureSqlEventMessage()
    {
    }
  }
}
