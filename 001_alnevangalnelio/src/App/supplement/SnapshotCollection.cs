/*
 * Typed collection of SupplementSnapshot entries whose children are built by
 * SupplementSnapshot.Create. That factory makes an UpdateSnapshot for "Update" and an AddSnapshot
 * for "Add", and gives null for any other child name.
 */
namespace alnevan.galnelio.app.supplement;

using System;

/**
 * Enumerates over a Supplement's collection of Snapshots
 *
 */
public class SnapshotCollection : alnevan.galnelio.property.PropertiedCollection<SupplementSnapshot>
{
   public SnapshotCollection(String collectionName) : base(collectionName, SupplementSnapshot.Create) { }
      
   public SnapshotCollection(alnevan.galnelio.property.PropertyCollection properties) : base(properties, SupplementSnapshot.Create) { }
}
