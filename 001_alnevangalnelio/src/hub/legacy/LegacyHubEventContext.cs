using System.Collections.Generic;

using alnevan.galnelio.entity;
using alnevan.galnelio.hub.legacy;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.legacy
{
  /// <summary>
  /// Per-thread context carrying the event, entity, path and selection while an older-style hub
  /// event is handled.
  /// </summary>
  public class LegacyHubEventContext : ThreadContext<LegacyHubEventContext>
  {
    //----------------------------- Properties -------------------------------
    /**
      * The LegacyHubEvent that triggered this context
      */
    public LegacyHubEvent Event { get; protected set; }

    /**
      * The Entity, with possible relationship information, for the event context, if any
      */
    public Entity EntityData { get; protected set; }

    /**
      * The path of the event
      */
    public string Path { get; protected set; }

    /**
      * The Id list of selections for the event, if any
      */
    public List<long> SelectedItems { get; protected set;}

    //------------------------- Constructor/Factory --------------------------
    public LegacyHubEventContext(LegacyHubEvent hubEvent, Entity entityData, string path, List<long> selectedItems) : base(true)
    {
      Event = hubEvent;
      EntityData = entityData;
      Path = path;
      SelectedItems = selectedItems;
    }
  }
}
