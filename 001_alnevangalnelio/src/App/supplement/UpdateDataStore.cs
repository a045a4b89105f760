/*
 * A DataStore variant whose parameterless constructor names its properties "Update", and it adds
 * no members of its own.
 */
namespace alnevan.galnelio.app.supplement;

/**
 * UpdateDataStore - configure DataStore during application of a Supplement
 */
using System;
using alnevan.galnelio;
using alnevan.galnelio.property;
public class UpdateDataStore : DataStore
{
   internal class Names
   {
      public const String Update = "Update";
   }

   public UpdateDataStore() : base(Names.Update) { }
  
   public UpdateDataStore(PropertyCollection properties) : base(properties) { }
}
