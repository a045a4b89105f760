/*
 * Base for app resources, holding the fields every resource shares along with its list of
 * capabilities. New instances, and copies of resources without capabilities, all point at one
 * shared static empty list. Prepare swaps that list for a list of the instance's own before
 * capabilities are added. The copy constructor gives each copy its own Capability objects.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.capability;
using alnevan.galnelio.resourcebuilder;
using Newtonsoft.Json;

namespace alnevan.galnelio.appresource
{
  public abstract class AppResourceBase : IBuild
  {
    private static List<Capability> _emptyCapabilities;
    private bool _isProtected;
    private string _appHostType;

    [Bindable(true)]
    public bool IsProtected
    {
      get { return _isProtected; }
      set { _isProtected = value; }
    }

    [Bindable(true)]
    public string AppHostType
    {
      get { return _appHostType; }
      set { _appHostType = value; }
    }

    [Bindable(true)]
    public string Name { get; set; }

    [Bindable(true)]
    public ExtensionMode ExtensionMode { get; set; }

    [Bindable(false)]
    public string WorkflowDefName { get; set; }

    [JsonIgnore]
    [Bindable(true)]
    public List<Capability> Capabilities { get; set; }

    [Bindable(false)]
    public string AutomationId { get; set; }

    static AppResourceBase()
    {
      _emptyCapabilities = new List<Capability>();
    }

    protected AppResourceBase()
    {
      Capabilities = _emptyCapabilities;
    }

    protected AppResourceBase(AppResourceBase appResource)
    {
      IsProtected = appResource.IsProtected;
      AppHostType = appResource.AppHostType;
      Name = appResource.Name;
      ExtensionMode = appResource.ExtensionMode;
      WorkflowDefName = appResource.WorkflowDefName;
      AutomationId = appResource.AutomationId;

      // Copies each capability through the Capability copy constructor; a null or empty source
      // list becomes the shared empty list.
      if (appResource.Capabilities != null && appResource.Capabilities.Count > 0)
      {
        Capabilities = new List<Capability>();
        foreach (var capability in appResource.Capabilities)
        {
          Capabilities.Add(new Capability(capability));
        }
      }
      else
      {
        Capabilities = _emptyCapabilities;
      }
    }

    /// <summary>
    /// Compares by reference, so only an instance still holding the shared list gets a new one.
    /// Adding to the shared list directly would change what every instance holding it sees.
    /// </summary>
    public virtual void Prepare()
    {
      if (Capabilities == _emptyCapabilities)
      {
        Capabilities = new List<Capability>();
      }
    }
  }
}
