/*
 * Holds an ordered list of Field entries to remove from a HubDef Log while a Supplement is
 * applied, and exposes it through the IOrdered<Field> members. onPropertiesSet wraps this object's
 * Properties in _fields. Every collection member forwards to that wrapper, so none of them may be
 * called before the hook runs.
 */
namespace alnevan.galnelio.app.supplement;

/**
 * RemoveHubDefLogField - Remove named HubDef Log Field from HubDef Log during application of a Supplement
 */
using System;
using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

public class RemoveHubDefLogField : HubDefLogField, IOrdered<Field>
{
   private PropertiedCollection<Field> _fields;

   internal class Names
   {
      public const String Remove = "Remove";
   }

   /// <summary>
   /// Builds an empty instance named "Remove", the removal key used in the Supplement JSON.
   /// </summary>
   public RemoveHubDefLogField() : base(Names.Remove) { }

   public RemoveHubDefLogField(PropertyCollection properties) : base(properties) { }

   protected override void onPropertiesSet()
   {
      // Each call swaps in a new wrapper over the current Properties.
      _fields = new PropertiedCollection<Field>(Properties);

   }

   #region IOrdered<Field>

   public Int32 Count => ((ICollection<Field>)_fields).Count;

   public bool IsReadOnly => ((ICollection<Field>)_fields).IsReadOnly;

   public Field this[Int32 index]
   {
      get => ((IList<Field>)_fields)[index];
      set => ((IList<Field>)_fields)[index] = value;
   }

   public bool CanMoveUp(Field t) => _fields.CanMoveUp(t);
  
   public bool Up(Field t) => _fields.Up(t);
  
   public bool CanMoveDown(Field t) => _fields.CanMoveDown(t);
  
   public bool Down(Field t) => _fields.Down(t);
  
   public void MoveTo(Field t, int index) => _fields.MoveTo(t, index);
  
   public Field Get(Int32 index) => _fields.Get(index);
  
   public void Remove(Int32 index) => _fields.Remove(index);
   
   public void Replace(Int32 index, Field t) => _fields.Replace(index, t);
  
   public Int32 IndexOf(Field item) => _fields.IndexOf(item);

   public void Insert(Int32 index, Field item) => _fields.Insert(index, item);
   
   public void RemoveAt(Int32 index) => ((IList<Field>)_fields).RemoveAt(index);
  
   public void Add(Field item) => _fields.Add(item);

   public void Clear() => _fields.Clear();
  
   public bool Contains(Field item) => _fields.Contains(item);
  
   public void CopyTo(Field[] array, Int32 arrayIndex) => ((ICollection<Field>)_fields).CopyTo(array, arrayIndex);
   
   public bool Remove(Field item) => _fields.Remove(item);
  
   /// <summary>
   /// The new modifier hides the GetEnumerator inherited from HubDefLogField. A call through a
   /// HubDefLogField reference reaches the base method, not this field enumeration.
   /// </summary>
   public new IEnumerator<Field> GetEnumerator() => _fields.GetEnumerator();

   IEnumerator IEnumerable.GetEnumerator() => _fields.GetEnumerator();
   #endregion

}
