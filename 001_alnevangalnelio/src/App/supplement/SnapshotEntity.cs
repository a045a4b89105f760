/*
 * Abstract base for snapshot entities that carry an EntityDef name in their properties. Its static
 * Create picks the concrete subclass from the property name, and the EntityDef setter returns this
 * so calls can chain.
 */
namespace alnevan.galnelio.app.supplement;

using System;
using alnevan.galnelio;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;


/**
 * EntityDef SnapshotEntity
 *
 * Entity is snapshot that approximates View and Document<br/>
 *
 *    Typical JSON:<br/>
 *
 *    {<br/>
 *      EntityDef : <name>,<br/>
 *   }<br/>
 */

public abstract class SnapshotEntity : alnevan.galnelio.property.Propertied
{
   public SnapshotEntity(String name) : base(name) {}
   public SnapshotEntity(alnevan.galnelio.property.PropertyCollection properties) : base(properties) {}
  
   #region Public Properties
   public String EntityDef () => Properties.String("EntityDef");
   public SnapshotEntity EntityDef (String entityDef) 
   {
      Properties.String("EntityDef", entityDef);
      return this;
   }

   /// <summary>
   /// Dispatches on properties.PropertyName: "Add" gives AddSnapshotEntity and "Update" gives
   /// UpdateSnapshotEntity. Any other name, such as "Remove", returns null, so callers must allow
   /// for a null result.
   /// </summary>
   public static SnapshotEntity Create(PropertyCollection properties)
   {
      switch(properties.PropertyName) 
      {
         case "Add": return new AddSnapshotEntity(properties);
         case "Update": return new UpdateSnapshotEntity(properties);
      }
     return null;            
   }
   #endregion
}
