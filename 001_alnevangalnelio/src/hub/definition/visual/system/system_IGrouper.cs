/*
 * Accepts group items and pairs a CanEditGroups getter with a setter overload that returns the
 * grouper for chaining.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.visual.system;

public interface system_IGrouper
{
    void SetItems(IEnumerable<system_GroupItem> items);

    bool CanEditGroups();

    system_IGrouper CanEditGroups(bool value);
}
