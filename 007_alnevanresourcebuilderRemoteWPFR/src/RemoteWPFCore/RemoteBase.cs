namespace alnevan.resourcebuilder.RemoteWPF.RemoteWPFCore
{
  /// <summary>
  /// The base of the controls that a process proxy hosts for kBuilder, such as the report
  /// designer.
  /// </summary>
  public abstract class RemoteBase
  {
  }
}
