/*
 * Presents a hub definition supplement as a list of nested HubDef items, so a HubDef can hold
 * further HubDefs under itself. The items live in a HubDefCollection that is created over
 * Properties when they are set. Every list and ordering member forwards to that collection. Calls
 * made before onPropertiesSet has run find no collection.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddHubDef : HubDef, IOrdered<HubDef>, IList<HubDef>
	{
		internal class Names
		{
			public const string Add = "Add";
		}

		/// <summary>
		/// Declared as a PropertiedCollection but filled with a HubDefCollection, which decides how
		/// stored entries become HubDef objects.
		/// </summary>
		private PropertiedCollection<HubDef> _hubDefs;

		public AddHubDef() : base(Names.Add)
		{
		}

		public AddHubDef(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			_hubDefs = new HubDefCollection(Properties);
		}

		#region IOrdered
		public int Count { get => ((IList<HubDef>)_hubDefs).Count; }

		public bool IsReadOnly => ((IList<HubDef>)_hubDefs).IsReadOnly;

		public HubDef this[int index] { get => ((IList<HubDef>)_hubDefs)[index]; set => ((IList<HubDef>)_hubDefs)[index] = value; }

		/// <summary>
		/// The collection handles all ordering, and this class adds no checks of its own.
		/// </summary>
		public bool CanMoveUp(HubDef t)
		{
			return _hubDefs.CanMoveUp(t);
		}

		public bool Up(HubDef t)
		{
			return _hubDefs.Up(t);
		}

		public bool CanMoveDown(HubDef t)
		{
			return _hubDefs.CanMoveDown(t);
		}

		public bool Down(HubDef t)
		{
			return _hubDefs.Down(t);
		}

		public void MoveTo(HubDef t, int index)
		{
			_hubDefs.MoveTo(t, index);
		}

		public HubDef Get(int index)
		{
			return _hubDefs.Get(index);
		}

		public void Remove(int index)
		{
			_hubDefs.Remove(index);
		}

		public void Replace(int index, HubDef t)
		{
			_hubDefs.Replace(index, t);
		}

		public int IndexOf(HubDef item)
		{
			return _hubDefs.IndexOf(item);
		}

		public void Insert(int index, HubDef item)
		{
			_hubDefs.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			((IList<HubDef>)_hubDefs).RemoveAt(index);
		}

		public void Add(HubDef item)
		{
			_hubDefs.Add(item);
		}

		public void Clear()
		{
			_hubDefs.Clear();
		}

		public bool Contains(HubDef item)
		{
			return _hubDefs.Contains(item);
		}

		/// <summary>
		/// Fills the array from arrayIndex onward in list order, following the standard ICollection
		/// contract.
		/// </summary>
		public void CopyTo(HubDef[] array, int arrayIndex)
		{
			((IList<HubDef>)_hubDefs).CopyTo(array, arrayIndex);
		}

		public bool Remove(HubDef item)
		{
			return _hubDefs.Remove(item);
		}

		public IEnumerator<HubDef> GetEnumerator()
		{
			return _hubDefs.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _hubDefs.GetEnumerator();
		}
		#endregion
	}
}
