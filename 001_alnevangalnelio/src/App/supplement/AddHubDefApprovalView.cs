/*
 * Exposes an approval view supplement as an ordered list of StepView items backed by Properties.
 * onPropertiesSet creates a PropertiedCollection without a creator delegate, and every IList and
 * IOrdered member forwards to it. The field is null before onPropertiesSet runs, so list calls
 * cannot work until then.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddHubDefApprovalView : HubDefApprovalView, IOrdered<StepView>, IList<StepView>
	{
		internal class Names
		{
			public const string Add = "Add";
		}

		private PropertiedCollection<StepView> _views;

		public AddHubDefApprovalView() : base(Names.Add)
		{
		}

		public AddHubDefApprovalView(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			// Because no creator delegate is passed here, the collection decides by itself how
			// StepView items are built from stored entries.
			_views = new PropertiedCollection<StepView>(Properties);
		}

		#region IOrdered
		/// <summary>
		/// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the IList view of the
		/// collection.
		/// </summary>
		public int Count { get => ((IList<StepView>)_views).Count; }

		public bool IsReadOnly => ((IList<StepView>)_views).IsReadOnly;

		public StepView this[int index] { get => ((IList<StepView>)_views)[index]; set => ((IList<StepView>)_views)[index] = value; }

		public bool CanMoveUp(StepView t)
		{
			return _views.CanMoveUp(t);
		}

		public bool Up(StepView t)
		{
			return _views.Up(t);
		}

		public bool CanMoveDown(StepView t)
		{
			return _views.CanMoveDown(t);
		}

		public bool Down(StepView t)
		{
			return _views.Down(t);
		}

		/// <summary>
		/// Passes the target index straight to the collection, so any range check is the
		/// collection's.
		/// </summary>
		public void MoveTo(StepView t, int index)
		{
			_views.MoveTo(t, index);
		}

		public StepView Get(int index)
		{
			return _views.Get(index);
		}

		public void Remove(int index)
		{
			_views.Remove(index);
		}

		public void Replace(int index, StepView t)
		{
			_views.Replace(index, t);
		}

		public int IndexOf(StepView item)
		{
			return _views.IndexOf(item);
		}

		public void Insert(int index, StepView item)
		{
			_views.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			((IList<StepView>)_views).RemoveAt(index);
		}

		public void Add(StepView item)
		{
			_views.Add(item);
		}

		public void Clear()
		{
			_views.Clear();
		}

		public bool Contains(StepView item)
		{
			return _views.Contains(item);
		}

		/// <summary>
		/// Copies the items into the array starting at arrayIndex, following the standard
		/// ICollection contract.
		/// </summary>
		public void CopyTo(StepView[] array, int arrayIndex)
		{
			((IList<StepView>)_views).CopyTo(array, arrayIndex);
		}

		public bool Remove(StepView item)
		{
			return _views.Remove(item);
		}

		public IEnumerator<StepView> GetEnumerator()
		{
			return _views.GetEnumerator();
		}

		/// <summary>
		/// The non-generic enumerator returns the same sequence as the generic one.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _views.GetEnumerator();
		}
		#endregion
	}
}
