/*
 * Object created inside the report domain, whose empty Load runs before Launcher starts the
 * Bootstrapper.
 */
using System;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess
{
  public sealed class AssemblyLoader : MarshalByRefObject
  {
    public void Load()
    {
    }

  }
}
