/*
 * Holds an ordered list of Function entries to remove from a HubDef while a Supplement is applied,
 * and exposes it through the IOrdered<Function> members. The list lives in _functions, which
 * onPropertiesSet builds from this object's Properties. Every collection member then forwards
 * straight to that wrapper, so reads, moves and edits all act on the property-backed list.
 * onPropertiesSet has to run before any member is called, because _functions starts out null.
 */
namespace alnevan.galnelio.app.supplement;

/**
 * RemoveHubDefFunction - Remove named HubDef Function from HubDef during application of a Supplement
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.function;

public class RemoveHubDefFunction : HubDefFunction, IOrdered<Function> 
{
   private PropertiedCollection<Function> _functions;

   internal class Names 
   {
      public const String Remove = "Remove";
   }

   /// <summary>
   /// Builds an empty instance whose properties carry the name "Remove", the same key the
   /// Supplement JSON uses for its removal lists.
   /// </summary>
   public RemoveHubDefFunction() : base(Names.Remove) { }

   public RemoveHubDefFunction(PropertyCollection properties) : base(properties) { }

   protected override void onPropertiesSet()
   {
      // A fresh wrapper replaces any earlier one each time this hook runs, so the list follows the
      // current Properties.
      _functions = new PropertiedCollection<Function>(Properties);

   }
   
   #region IOrdered<Function>

   /// <summary>
   /// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the ICollection or IList view
   /// of _functions, and the cast selects that interface's implementation on PropertiedCollection.
   /// </summary>
   public Int32 Count => ((ICollection<Function>)_functions).Count;

   public bool IsReadOnly => ((ICollection<Function>)_functions).IsReadOnly;

   public Function this[Int32 index]
   {
      get => ((IList<Function>)_functions)[index];
      set => ((IList<Function>)_functions)[index] = value;
   }

   public bool CanMoveUp(Function t) => _functions.CanMoveUp(t);
  
   public bool Up(Function t) => _functions.Up(t);
  
   public bool CanMoveDown(Function t) => _functions.CanMoveDown(t);
  
   public bool Down(Function t) => _functions.Down(t);
  
   public void MoveTo(Function t, int index) => _functions.MoveTo(t, index);
  
   public Function Get(Int32 index) => _functions.Get(index);
  
   public void Remove(Int32 index) => _functions.Remove(index);
   
   public void Replace(Int32 index, Function t) => _functions.Replace(index, t);
  
   public Int32 IndexOf(Function item) => _functions.IndexOf(item);

   public void Insert(Int32 index, Function item) => _functions.Insert(index, item);
   
   public void RemoveAt(Int32 index) => ((IList<Function>)_functions).RemoveAt(index);
  
   public void Add(Function item) => _functions.Add(item);

   public void Clear() => _functions.Clear();
  
   public bool Contains(Function item) => _functions.Contains(item);
  
   public void CopyTo(Function[] array, Int32 arrayIndex) => ((ICollection<Function>)_functions).CopyTo(array, arrayIndex);
   
   public bool Remove(Function item) => _functions.Remove(item);
  
   public IEnumerator<Function> GetEnumerator() => _functions.GetEnumerator();

   IEnumerator IEnumerable.GetEnumerator() => _functions.GetEnumerator();
   #endregion

}
