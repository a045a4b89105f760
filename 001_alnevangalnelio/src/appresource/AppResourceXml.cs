/*
 * XML names that AppResourceLoaderBase reads and writes for the fields shared by every app
 * resource.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.appresource
{
  public static class AppResourceXml
  {
    public static readonly XName IsProtected = "IsProtected";
    public static readonly XName AppHostType = "AppHostType";
    public static readonly XName Name = "Name";
    public static readonly XName WorkflowDefName = "WorkflowDefName";
    public static readonly XName ExtensionMode = "ExtensionMode";
    public static readonly XName Capabilities = "Capabilities";
    public static readonly XName AutomationId = "AutomationId";
  }
}
