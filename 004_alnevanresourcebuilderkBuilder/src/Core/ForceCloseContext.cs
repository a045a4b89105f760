using alnevan.galnelio.threading;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  /// <summary>
  /// Thread context marking that a close is forced; what the true argument sets is defined in the
  /// base class.
  /// </summary>
  public sealed class ForceCloseContext : ThreadContext<ForceCloseContext>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ForceCloseContext" /> class.
    /// </summary>
    public ForceCloseContext() : base(true)
    {
    }
  }
}
