/*
 * Typed collection of SnapshotEntity. Because it passes SnapshotEntity.Create, each child becomes
 * an AddSnapshotEntity or an UpdateSnapshotEntity according to its name, or null for any other
 * name.
 */
namespace alnevan.galnelio.app.supplement;

using System;
using alnevan.galnelio.property;

/**
 * Enumerates over a collection of SnapshotEntity
 *
 */
public class SnapshotEntityCollection : alnevan.galnelio.property.PropertiedCollection<SnapshotEntity>
{
   public SnapshotEntityCollection(String collectionName) : base(collectionName, SnapshotEntity.Create) { }
   public SnapshotEntityCollection(alnevan.galnelio.property.PropertyCollection properties) : base(properties, SnapshotEntity.Create) { }
}
