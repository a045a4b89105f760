/*
 * Wraps a PropertiedCollection of AppSetting items in a supplement object so that callers can
 * treat the supplement itself as an ordered list. onPropertiesSet builds the collection from the
 * supplement's Properties and uses AppSetting.Create to turn each stored entry into an item. The
 * field is null until then, so list calls made earlier cannot work. Every IList and IOrdered
 * member forwards to that one collection, so item order and membership are held there rather than
 * in this class.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddAppSettingSupplement : AppSettingSupplement, IOrdered<AppSetting>, IList<AppSetting>
	{
		/// <summary>
		/// The parameterless constructor passes this name to the base constructor.
		/// </summary>
		internal class Names
		{
			public const string Add = "Add";
		}

		private PropertiedCollection<AppSetting> _appSettings;
		private HubDefViewDefVisualPosition _position;

		public AddAppSettingSupplement() : base(Names.Add)
		{
		}

		public AddAppSettingSupplement(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// Creates the backing collection over Properties and supplies AppSetting.Create as the way
		/// to build each item from its stored entry.
		/// </summary>
		protected override void onPropertiesSet()
		{
			_appSettings = new PropertiedCollection<AppSetting>(Properties, AppSetting.Create);
		}

		#region IOrdered
		/// <summary>
		/// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the IList view of the
		/// collection, and the other members call it directly.
		/// </summary>
		public int Count { get => ((IList<AppSetting>)_appSettings).Count; }

		public bool IsReadOnly => ((IList<AppSetting>)_appSettings).IsReadOnly;

		public AppSetting this[int index] { get => ((IList<AppSetting>)_appSettings)[index]; set => ((IList<AppSetting>)_appSettings)[index] = value; }

		/// <summary>
		/// The collection does all ordering checks and moves, and this class returns its bool
		/// results unchanged.
		/// </summary>
		public bool CanMoveUp(AppSetting t)
		{
			return _appSettings.CanMoveUp(t);
		}

		public bool Up(AppSetting t)
		{
			return _appSettings.Up(t);
		}

		public bool CanMoveDown(AppSetting t)
		{
			return _appSettings.CanMoveDown(t);
		}

		public bool Down(AppSetting t)
		{
			return _appSettings.Down(t);
		}

		public void MoveTo(AppSetting t, int index)
		{
			_appSettings.MoveTo(t, index);
		}

		public AppSetting Get(int index)
		{
			return _appSettings.Get(index);
		}

		/// <summary>
		/// Index-based removal from IOrdered. RemoveAt below does the same job for IList callers,
		/// on the same collection.
		/// </summary>
		public void Remove(int index)
		{
			_appSettings.Remove(index);
		}

		public void Replace(int index, AppSetting t)
		{
			_appSettings.Replace(index, t);
		}

		public int IndexOf(AppSetting item)
		{
			return _appSettings.IndexOf(item);
		}

		public void Insert(int index, AppSetting item)
		{
			_appSettings.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			((IList<AppSetting>)_appSettings).RemoveAt(index);
		}

		public void Add(AppSetting item)
		{
			_appSettings.Add(item);
		}

		public void Clear()
		{
			_appSettings.Clear();
		}

		public bool Contains(AppSetting item)
		{
			return _appSettings.Contains(item);
		}

		public void CopyTo(AppSetting[] array, int arrayIndex)
		{
			((IList<AppSetting>)_appSettings).CopyTo(array, arrayIndex);
		}

		public bool Remove(AppSetting item)
		{
			return _appSettings.Remove(item);
		}

		public IEnumerator<AppSetting> GetEnumerator()
		{
			return _appSettings.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _appSettings.GetEnumerator();
		}
		#endregion
	}
}
