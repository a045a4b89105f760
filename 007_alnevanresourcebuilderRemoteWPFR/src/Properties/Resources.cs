using System.IO;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess.Properties
{
  /// <summary>
  /// The files the process embeds (Properties/Resources), read from the assembly's manifest.
  /// </summary>
  internal static class Resources
  {
    /// <summary>
    /// The Noto Sans Display font that the report designer offers as "Noto Sans Display".
    /// </summary>
    internal static byte[] NotoSansDisplay_Regular => Read("NotoSansDisplay-Regular.ttf");

    static byte[] Read(string name)
    {
      using (var stream = typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources).Namespace + "." + name))
      using (var bytes = new MemoryStream())
      {
        stream.CopyTo(bytes);
        return bytes.ToArray();
      }
    }
  }
}
