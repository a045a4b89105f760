/*
 * Turns a hub definition actor supplement into an ordered list of Actor items. onPropertiesSet
 * builds a PropertiedCollection over Properties and passes ActorFactory.Create as the way to
 * produce each Actor from stored data. The IList and IOrdered members then forward to that
 * collection. The field is null until properties have been set.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddHubDefActor : HubDefActor, IOrdered<Actor>, IList<Actor>
	{
		internal class Names
		{
			public const string Add = "Add";
		}

		private PropertiedCollection<Actor> _actors;

		public AddHubDefActor() : base(Names.Add)
		{
		}

		public AddHubDefActor(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			// ActorFactory.Create is passed as a method group, so the collection decides when to
			// call it for each stored entry.
			_actors = new PropertiedCollection<Actor>(Properties, ActorFactory.Create);
		}

		#region IOrdered
		/// <summary>
		/// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the IList view of the
		/// collection.
		/// </summary>
		public int Count { get => ((IList<Actor>)_actors).Count; }

		public bool IsReadOnly => ((IList<Actor>)_actors).IsReadOnly;

		public Actor this[int index] { get => ((IList<Actor>)_actors)[index]; set => ((IList<Actor>)_actors)[index] = value; }

		public bool CanMoveUp(Actor t)
		{
			return _actors.CanMoveUp(t);
		}

		public bool Up(Actor t)
		{
			return _actors.Up(t);
		}

		public bool CanMoveDown(Actor t)
		{
			return _actors.CanMoveDown(t);
		}

		public bool Down(Actor t)
		{
			return _actors.Down(t);
		}

		public void MoveTo(Actor t, int index)
		{
			_actors.MoveTo(t, index);
		}

		public Actor Get(int index)
		{
			return _actors.Get(index);
		}

		/// <summary>
		/// Index-based removal through the collection's own method. RemoveAt below does the same
		/// for IList callers.
		/// </summary>
		public void Remove(int index)
		{
			_actors.Remove(index);
		}

		public void Replace(int index, Actor t)
		{
			_actors.Replace(index, t);
		}

		public int IndexOf(Actor item)
		{
			return _actors.IndexOf(item);
		}

		public void Insert(int index, Actor item)
		{
			_actors.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			((IList<Actor>)_actors).RemoveAt(index);
		}

		public void Add(Actor item)
		{
			_actors.Add(item);
		}

		public void Clear()
		{
			_actors.Clear();
		}

		public bool Contains(Actor item)
		{
			return _actors.Contains(item);
		}

		public void CopyTo(Actor[] array, int arrayIndex)
		{
			((IList<Actor>)_actors).CopyTo(array, arrayIndex);
		}

		public bool Remove(Actor item)
		{
			return _actors.Remove(item);
		}

		/// <summary>
		/// Both enumerators return the collection's enumerator, so iteration follows the stored
		/// order.
		/// </summary>
		public IEnumerator<Actor> GetEnumerator()
		{
			return _actors.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _actors.GetEnumerator();
		}
		#endregion
	}
}
