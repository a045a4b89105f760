/*
 * Typed collection of Supplement entries. Every child is built by Supplement.Create, so each one
 * becomes a plain Supplement over its own property collection.
 */
namespace alnevan.galnelio.app.supplement;

using System;
using alnevan.galnelio;
using alnevan.galnelio.property;

/**
 * Enumerate collection of Supplement
 */
public class SupplementCollection : alnevan.galnelio.property.PropertiedCollection<Supplement>
{
   public SupplementCollection(String collectionName) : base(collectionName, Supplement.Create) { }
     
   public SupplementCollection(alnevan.galnelio.property.PropertyCollection properties) : base(properties, Supplement.Create) { }
}
