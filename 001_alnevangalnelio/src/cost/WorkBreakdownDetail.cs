/*
 * Defines WorkBreakdownDetail and its WorkBreakdownDetailItem children as plain resources backed
 * by fields, and each type names its loader through the Loader attribute. A detail owns an
 * observable list of items. The copy constructors fill a new detail's list with new item objects
 * copied from the source items.
 */
using System.Collections.ObjectModel;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.cost.loader;

namespace alnevan.galnelio.cost
{
	[Loader(typeof(WorkBreakdownDetailLoader))]
	public class WorkBreakdownDetail : AppResourceBase
	{
		#region Properties
		/// <summary>
		/// Get-only, because the list instance is fixed by a readonly field; callers change its
		/// contents, not the reference.
		/// </summary>
		public ObservableCollection<WorkBreakdownDetailItem> WorkBreakdownDetailItems { get { return _workBreakdownDetailItems; } }
		/// <summary>
		/// Derived from DetailType on each read: true only for Quantity, false for every other
		/// type.
		/// </summary>
		public bool ShowQuantity { get { return DetailType == WorkBreakdownDetailType.Quantity; } }
		public WorkBreakdownDetailType DetailType { get { return _detailType; } set { _detailType = value; } }
		public string EntityLabel { get { return _entityLabel; } set { _entityLabel = value; } }
		public string Label { get { return _label; } set { _label = value; } }
		public decimal Value { get { return _value; } set { _value = value; } }
		public string CostUnitName { get { return _costUnitName; } set { _costUnitName = value; } }
		public string EntityDefName { get { return _entityDefName; } set { _entityDefName = value; } }
		public long EntityId { get { return _entityId; } set { _entityId = value; } }
		#endregion

		#region Fields
		private WorkBreakdownDetailType _detailType;
		private string _entityLabel;
		private string _label;
		private decimal _value;
		private string _costUnitName;
		private string _entityDefName;
		private long _entityId;
		/// <summary>
		/// Created along with the object, so the list is never null, even when the parameterless
		/// constructor is used.
		/// </summary>
		private readonly ObservableCollection<WorkBreakdownDetailItem> _workBreakdownDetailItems = new ObservableCollection<WorkBreakdownDetailItem>();
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkBreakdownDetail"/> class.
		/// </summary>
		/// <param name="workBreakdownDetail">The work breakdown detail.</param>
		public WorkBreakdownDetail(WorkBreakdownDetail workBreakdownDetail)
			: base(workBreakdownDetail)
		{
			// The source is handed to the base constructor first, then the scalar fields are
			// copied one by one. A null source fails when its fields are read.
			Label = workBreakdownDetail.Label;
			Value = workBreakdownDetail.Value;
			DetailType = workBreakdownDetail.DetailType;
			EntityLabel = workBreakdownDetail.EntityLabel;
			CostUnitName = workBreakdownDetail.CostUnitName;
			EntityDefName = workBreakdownDetail.EntityDefName;
			EntityId = workBreakdownDetail.EntityId;
			foreach (var workBreakdownDetailItem in workBreakdownDetail.WorkBreakdownDetailItems)
			{
				// Each item goes through WorkBreakdownDetailItem's copy constructor, so editing an
				// item in the copy leaves the source's item unchanged.
				WorkBreakdownDetailItems.Add(new WorkBreakdownDetailItem(workBreakdownDetailItem));
			}
		}

		#region Constructors
		/// <summary>
		/// Leaves every field at its default value and the item list empty.
		/// </summary>
		public WorkBreakdownDetail() { }
		#endregion
	}

	/// <summary>
	/// Carries the same label, value, entity and type fields as a detail, but has no child list of
	/// its own.
	/// </summary>
	[Loader(typeof(WorkBreakdownDetailItemLoader))]
	public class WorkBreakdownDetailItem : AppResourceBase
	{
		#region Properties
		public string Label { get { return _label; } set { _label = value; } }
		public decimal Value { get { return _value; } set { _value = value; } }
		public string EntityDefName { get { return _entityDefName; } set { _entityDefName = value; } }
		public long EntityId { get { return _entityId; } set { _entityId = value; } }
		/// <summary>
		/// Uses the same rule as the detail: true only when DetailType is Quantity.
		/// </summary>
		public bool ShowQuantity { get { return DetailType == WorkBreakdownDetailType.Quantity; } }
		public WorkBreakdownDetailType DetailType { get { return _detailType; } set { _detailType = value; } }
		#endregion

		#region Fields
		private string _label;
		private decimal _value;
		private string _entityDefName;
		private long _entityId;
		private WorkBreakdownDetailType _detailType;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkBreakdownDetailItem"/> class.
		/// </summary>
		/// <param name="workBreakdownDetailItem">The work breakdown detail item.</param>
		public WorkBreakdownDetailItem(WorkBreakdownDetailItem workBreakdownDetailItem)
			: base(workBreakdownDetailItem)
		{
			// Copies all five fields; there is no collection to duplicate.
			Label = workBreakdownDetailItem.Label;
			Value = workBreakdownDetailItem.Value;
			EntityDefName = workBreakdownDetailItem.EntityDefName;
			EntityId = workBreakdownDetailItem.EntityId;
			DetailType = workBreakdownDetailItem.DetailType;
		}

		#region Constructors
		public WorkBreakdownDetailItem() { }
		#endregion
	}
}
