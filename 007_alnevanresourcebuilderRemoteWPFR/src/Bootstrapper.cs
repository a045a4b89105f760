/*
 * Runs inside the report domain: it copies the out-of-process flag into this domain's Program,
 * then blocks in ProcessProxy.Run; the null lifetime lease keeps its remoting proxy from expiring
 * meanwhile.
 */
using System;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess
{
  public sealed class Bootstrapper : MarshalByRefObject
                                     
  {
    public void Run(string name, int processId, bool isOutOfProcess)
    {
      if (isOutOfProcess)
      {
        Program.IsOutOfProcess = true;
      }

      var processProxy = new ProcessProxy();

      processProxy.Run(name, processId);
    }

    public override object InitializeLifetimeService() => null;
  }
}
