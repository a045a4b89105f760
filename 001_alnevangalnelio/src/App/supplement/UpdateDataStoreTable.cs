/*
 * A DataStoreTable variant named "Update" whose Name setter records the given table name as the
 * EntityDefName instead.
 */
namespace alnevan.galnelio.app.supplement;

/**
 * UpdateDataStoreTable - Update named Datastore Table
 */

using System;
using alnevan.galnelio;
using alnevan.galnelio.property;

public class UpdateDataStoreTable : DataStoreTable
{
   internal class Names
   {
      public const String Update = "Update";
   }
   
   /// <summary>
   /// The new modifier hides the base Name. When called through a DataStoreTable reference, the
   /// base method runs and the value is not redirected to EntityDefName.
   /// </summary>
   new public DataStoreTable Name(String name)
   {
      EntityDefName(name);
      return this;
   }
   
   public UpdateDataStoreTable() : base(Names.Update) { }
  
   public UpdateDataStoreTable(PropertyCollection properties) : base(properties) { }
}
