/*
 * Settings for a move in a hub definition, kept in a property collection named "Move": an enabled
 * flag, an optional Permission, and the names of the events raised when the move begins and
 * completes. Scalar values go straight to and from the properties. The permission is also held in
 * a cached wrapper, which onPropertiesSet rebuilds from the stored "Permission" subtree.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{

  [Bindable(true)]
  public class HubDefMove : Propertied, IBuild
  {
    public HubDefMove() : base(Names.Move) { }

    public HubDefMove(PropertyCollection properties) : base(properties) { }

    [Bindable(true)]
    public bool Enabled()
    {
      // An unset flag reads as false.
      return Properties.BoolOrDefault("Enabled", false).Value;
    }

    public HubDefMove Enabled(bool enabled)
    {
      Properties.Bool("Enabled", enabled);
      return this;
    }

    [Bindable(true)]
    public visual.Permission Permission()
    {
      return _permission;
    }

    public HubDefMove Permission(visual.Permission permission)
    {
      // Caches a new Permission over the argument's properties rather than the passed object
      // itself. Passing null clears both the cache and the stored subtree.
      _permission = permission != null ? new visual.Permission(permission.Properties) : null;
      Properties.Properties("Permission", permission?.Properties);
      return this;
    }

    public string BeginEvent()
    {
      return Properties.String("BeginEvent");
    }

    public HubDefMove BeginEvent(string beginEvent)
    {
      Properties.String("BeginEvent", beginEvent);
      return this;
    }

    public string CompleteEvent()
    {
      return Properties.String("CompleteEvent");
    }

    public HubDefMove CompleteEvent(string completeEvent)
    {
      Properties.String("CompleteEvent", completeEvent);
      return this;
    }

    protected override void onPropertiesSet() {
      base.onPropertiesSet();

      // Rebuilds the cached permission only when a "Permission" subtree exists; otherwise any
      // earlier cache is left as it was.
      var permissionProperties = Properties.Properties( "Permission" );
      if (permissionProperties != null) {
        _permission = new visual.Permission( permissionProperties );
      }
    }

    /// <summary>
    /// Required by IBuild; it does no work.
    /// </summary>
    public void Prepare()
    {
      // Nothing to prepare at this time
    }

    private visual.Permission _permission;

    private static class Names
    {
      public const string Move = "Move";
    }
  }
}
