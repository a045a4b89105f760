/*
 * Marks LookupListValue entries for removal while a Supplement is applied. It adds nothing to
 * LookupListValue beyond the "Remove" name its parameterless constructor passes to the base.
 */
namespace alnevan.galnelio.app.supplement;
/**
 * RemoveLookupListValue - Remove named LookupListValue from LookupListValue during application of a Supplement
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.function;

public class RemoveLookupListValue : LookupListValue 
{
   internal class Names 
   {
      public const String Remove = "Remove";
   }

   public RemoveLookupListValue() : base(Names.Remove) { }
  
   public RemoveLookupListValue(PropertyCollection properties) : base(properties) { }
}
