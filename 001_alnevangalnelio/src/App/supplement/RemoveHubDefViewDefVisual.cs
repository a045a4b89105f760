/*
 * Holds an ordered list of Visual entries to remove from a HubDef View Def while a Supplement is
 * applied, and exposes it through the IOrdered<Visual> members. onPropertiesSet wraps Properties
 * in _visuals, and all collection members forward to that wrapper, so the hook must run before any
 * of them. The Function and Field removal lists pass no factory. This one hands the wrapper
 * VisualFactory.Create, so child entries are built through that factory.
 */
namespace alnevan.galnelio.app.supplement;

/**
 * RemoveHubDefViewDefVisual - Remove named HubDef View Def Visual from HubDef View Def during application of a Supplement
 */

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.visual;

public class RemoveHubDefViewDefVisual : HubDefViewDefVisual, IOrdered<Visual>
{
   private PropertiedCollection<Visual> _visuals;

   internal class Names
   {
      public const String Remove = "Remove";
   }

   /// <summary>
   /// Builds an empty instance whose properties are named "Remove", the removal key of the
   /// Supplement JSON.
   /// </summary>
   public RemoveHubDefViewDefVisual() : base(Names.Remove) { }

   public RemoveHubDefViewDefVisual(PropertyCollection properties) : base(properties) { }

   /// <summary>
   /// Rebuilds _visuals on every call and drops the previous wrapper.
   /// </summary>
   protected override void onPropertiesSet()
   {
      // RemoveHubDefView children are existing Visuals from the HubDef View,
      // construct different from existing HubDef View Visuals
      _visuals = new PropertiedCollection<Visual>(Properties, VisualFactory.Create);
   }

   #region IOrdered<Visual>

   /// <summary>
   /// These casts pick the ICollection or IList implementation on PropertiedCollection for Count,
   /// IsReadOnly, the indexer, RemoveAt and CopyTo.
   /// </summary>
   public Int32 Count => ((ICollection<Visual>)_visuals).Count;

   public bool IsReadOnly => ((ICollection<Visual>)_visuals).IsReadOnly;

   public Visual this[Int32 index]
   {
      get => ((IList<Visual>)_visuals)[index];
      set => ((IList<Visual>)_visuals)[index] = value;
   }

   public bool CanMoveUp(Visual t) => _visuals.CanMoveUp(t);
  
   public bool Up(Visual t) => _visuals.Up(t);
  
   public bool CanMoveDown(Visual t) => _visuals.CanMoveDown(t);
  
   public bool Down(Visual t) => _visuals.Down(t);
  
   public void MoveTo(Visual t, int index) => _visuals.MoveTo(t, index);
  
   public Visual Get(Int32 index) => _visuals.Get(index);
  
   public void Remove(Int32 index) => _visuals.Remove(index);
   
   public void Replace(Int32 index, Visual t) => _visuals.Replace(index, t);
  
   public Int32 IndexOf(Visual item) => _visuals.IndexOf(item);

   public void Insert(Int32 index, Visual item) => _visuals.Insert(index, item);
   
   public void RemoveAt(Int32 index) => ((IList<Visual>)_visuals).RemoveAt(index);
  
   public void Add(Visual item) => _visuals.Add(item);

   public void Clear() => _visuals.Clear();
  
   public bool Contains(Visual item) => _visuals.Contains(item);
  
   public void CopyTo(Visual[] array, Int32 arrayIndex) => ((ICollection<Visual>)_visuals).CopyTo(array, arrayIndex);
   
   public bool Remove(Visual item) => _visuals.Remove(item);
  
   public IEnumerator<Visual> GetEnumerator() => _visuals.GetEnumerator();

   IEnumerator IEnumerable.GetEnumerator() => _visuals.GetEnumerator();
   #endregion

}
