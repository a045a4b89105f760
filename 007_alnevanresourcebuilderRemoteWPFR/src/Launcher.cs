/*
 * Creates a child AppDomain, runs AssemblyLoader and then Bootstrapper there through remoting
 * proxies, and unloads the domain once Run returns after the designer application exits.
 */
using System;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess
{
  public static class Launcher
  {
    public static void Launch(string name, int processId)
    {
      var appDomain = CreateAppDomain();

      var loader = CreateInstanceFrom<AssemblyLoader>(appDomain);
      loader.Load();

      var bootstrapper = CreateInstanceFrom<Bootstrapper>(appDomain);
      // The flag is passed explicitly because static properties are per domain, so
      // Program.IsOutOfProcess in the new domain starts out false.
      bootstrapper.Run(name, processId, Program.IsOutOfProcess);

      AppDomain.Unload(appDomain);
    }

    static T CreateInstanceFrom<T>(AppDomain appDomain)
    {
      return (T)appDomain.CreateInstanceFromAndUnwrap(typeof(T).Assembly.Location, typeof(T).FullName);
    }

    static AppDomain CreateAppDomain()
    {
      return AppDomain.CreateDomain("ReportDomain");
    }
  }
}
