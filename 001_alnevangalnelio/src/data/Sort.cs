/*
 * One sort key with field name, direction and data type, plus static helpers to flip a direction
 * and to parse one from text.
 */
using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.data
{
	public class Sort
	{
		#region Members
		private string _fieldName;
		private SortOrder _direction;
		private EntityAttributeDataType _dataType;
		#endregion

		#region Public members
		public string FieldName
		{
			get { return _fieldName; }
			set	{ _fieldName = value; }
		}

		public SortOrder Direction
		{
			get { return _direction; }
			set	{ _direction = value; }
		}

		public EntityAttributeDataType DataType
		{
			get { return _dataType; }
			set	{ _dataType = value; }
		}
		#endregion

		#region Enumerations
		public enum SortOrder
		{
			Ascending, 
			Descending
		}
		#endregion

		#region Public static members
		/// <summary>
		/// Any value other than Ascending maps to Ascending, so Descending gives Ascending and
		/// Ascending gives Descending.
		/// </summary>
		public static SortOrder InverSort(SortOrder order)
		{
			if (order != SortOrder.Ascending)
			{
				return SortOrder.Ascending;
			}
			return SortOrder.Descending;
		}

		/// <summary>
		/// Null or empty input throws ArgumentException. "asc" in any case, or exactly "Ascending",
		/// gives Ascending; "desc" in any case, or exactly "Descending", gives Descending. Any
		/// other text, such as "up" or lowercase "descending", falls through to Ascending.
		/// </summary>
		public static SortOrder ParseSortOrder(string order)
		{
			if (!string.IsNullOrEmpty(order))
			{
				if (order.ToUpper() == "ASC" || order == SortOrder.Ascending.ToString())
				{
					return SortOrder.Ascending;
				}
				else if (order.ToUpper() == "DESC" || order == SortOrder.Descending.ToString())
				{
					return SortOrder.Descending;
				}
			}
			else
			{
				throw new ArgumentException("Invalid Sort Direction");
			}
			return SortOrder.Ascending;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Direction is left at its enum default, Ascending, the first member.
		/// </summary>
		public Sort()
		{
			DataType = EntityAttributeDataType.Default;
		}

		public Sort(Sort sort)
		{
			FieldName = sort.FieldName;
			Direction = sort.Direction;
			DataType = sort.DataType;
		}
		#endregion
	}
}
