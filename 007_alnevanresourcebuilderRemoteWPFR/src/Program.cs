/*
 * Process entry point: it marks the run as out of process and launches the designer with the pipe
 * name and parent process id from the arguments.
 */
using System;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess
{
  class Program
  {
    public static bool IsOutOfProcess { get; set; }

    [STAThread]
    [LoaderOptimizationAttribute(LoaderOptimization.MultiDomainHost)]
    static void Main(string[] args)
    {
      IsOutOfProcess = true;

      var name = args[0];
      var processId = int.Parse(args[1]);
      Launcher.Launch(name, processId);
    }
  }
}
