/*
 * Turns a content region visual supplement into an ordered list of Visual items plus an optional
 * position. onPropertiesSet builds the list over Properties with VisualFactory.Create and reloads
 * the position from the Position entry when one exists. Every IList and IOrdered member forwards
 * to the list. Setting Position writes its properties back and caches the object, so Position()
 * returns the value that was last set or loaded.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddHubDefContentRegionVisual : HubDefContentRegionVisual, IOrdered<Visual>, IList<Visual>
	{
		internal class Names
		{
			public const string Add = "Add";
		}

		private PropertiedCollection<Visual> _visuals;
		/// <summary>
		/// Null when no Position entry has been loaded or set, and also after a null position is
		/// set.
		/// </summary>
		private HubDefContentRegionVisualPosition _position;

		public AddHubDefContentRegionVisual() : base(Names.Add)
		{
		}

		public AddHubDefContentRegionVisual(PropertyCollection properties) : base(properties)
		{
		}

		public HubDefContentRegionVisualPosition Position()
		{
			return _position;
		}

		/// <summary>
		/// Passing null stores null under the Position key and clears the cache. Returns this for
		/// chaining.
		/// </summary>
		public AddHubDefContentRegionVisual Position(HubDefContentRegionVisualPosition position)
		{
			Properties.Properties(AddSupplement.Names.Position, position?.Properties);
			_position = position;
			return this;
		}

		/// <summary>
		/// The list is rebuilt first, and then the position is read only if the Position entry is
		/// present.
		/// </summary>
		protected override void onPropertiesSet()
		{
			_visuals = new PropertiedCollection<Visual>(Properties, VisualFactory.Create);
			PropertyCollection p = Properties.Properties(AddSupplement.Names.Position);
			if (p != null)
			{
				_position = new HubDefContentRegionVisualPosition(p);
			}
		}

		#region IOrdered
		/// <summary>
		/// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the IList view of the
		/// collection, and the other members call it directly.
		/// </summary>
		public int Count { get => ((IList<Visual>)_visuals).Count; }

		public bool IsReadOnly => ((IList<Visual>)_visuals).IsReadOnly;

		public Visual this[int index] { get => ((IList<Visual>)_visuals)[index]; set => ((IList<Visual>)_visuals)[index] = value; }

		public bool CanMoveUp(Visual t)
		{
			return _visuals.CanMoveUp(t);
		}

		public bool Up(Visual t)
		{
			return _visuals.Up(t);
		}

		public bool CanMoveDown(Visual t)
		{
			return _visuals.CanMoveDown(t);
		}

		public bool Down(Visual t)
		{
			return _visuals.Down(t);
		}

		public void MoveTo(Visual t, int index)
		{
			_visuals.MoveTo(t, index);
		}

		public Visual Get(int index)
		{
			return _visuals.Get(index);
		}

		/// <summary>
		/// Index-based removal from IOrdered. RemoveAt below does the same job for IList callers.
		/// </summary>
		public void Remove(int index)
		{
			_visuals.Remove(index);
		}

		public void Replace(int index, Visual t)
		{
			_visuals.Replace(index, t);
		}

		public int IndexOf(Visual item)
		{
			return _visuals.IndexOf(item);
		}

		public void Insert(int index, Visual item)
		{
			_visuals.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			((IList<Visual>)_visuals).RemoveAt(index);
		}

		public void Add(Visual item)
		{
			_visuals.Add(item);
		}

		public void Clear()
		{
			_visuals.Clear();
		}

		public bool Contains(Visual item)
		{
			return _visuals.Contains(item);
		}

		public void CopyTo(Visual[] array, int arrayIndex)
		{
			((IList<Visual>)_visuals).CopyTo(array, arrayIndex);
		}

		public bool Remove(Visual item)
		{
			return _visuals.Remove(item);
		}

		public IEnumerator<Visual> GetEnumerator()
		{
			return _visuals.GetEnumerator();
		}

		/// <summary>
		/// The non-generic enumerator walks the same sequence as the generic one.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _visuals.GetEnumerator();
		}
		#endregion
	}
}
