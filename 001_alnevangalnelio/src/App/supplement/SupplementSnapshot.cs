namespace alnevan.galnelio.app.supplement;

using System;

/**
 * DataSnapshot Snapshot
 *
 * Specification for a snapshot that will be procured as part of an Application:<br/>
 *
 *    Typical JSON:<br/>
 *
 *    {<br/>
 *     "Add" : {<br/>
 *               "Name" : <name>,<br/>
 *     }<br/>
 *   }
 * }
 * OR<br/>
 * {<br/>
 *      "Update" : {<br/>
 *      }
 *   }<br/>
 *    }<br/>
 */
using alnevan.galnelio.property;

public abstract class SupplementSnapshot : alnevan.galnelio.property.Propertied
{
    /// <summary>
    /// Enabled is stored as a String, not a bool, so its value is whatever text the JSON holds.
    /// </summary>
    public String Enabled() => Properties.String("Enabled");

    public SupplementSnapshot Enabled(String enabled)
    {
        Properties.String("Enabled", enabled);
        return this;
    }

    public SupplementSnapshot(String name) : base(name) {}
    public SupplementSnapshot(alnevan.galnelio.property.PropertyCollection properties) : base(properties) {}

    /// <summary>
    /// The subtype comes from the child's property name; "Update" gives UpdateSnapshot and "Add"
    /// gives AddSnapshot. Any other name returns null, which SnapshotCollection then holds.
    /// </summary>
    public static SupplementSnapshot Create(PropertyCollection properties)
    {
        switch(properties.PropertyName) 
        {
            case "Update": return new UpdateSnapshot(properties);
            case "Add": return new AddSnapshot(properties);
        }
        return null;
    }

    /// <summary>
    /// This is empty on purpose: the base data has no child collections to bind.
    /// </summary>
    protected override void onPropertiesSet()
    {
    }
}
