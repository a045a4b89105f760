using System;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteWPFCore
{
  /// <summary>
  /// The process that hosts a remote control for kBuilder: the handle of the window it hands over,
  /// and its shutdown.
  /// </summary>
  public interface IProcessProxy
  {
    IntPtr Handle { get; }

    void Shutdown(int exitCode = 0);
  }
}
