/*
 * Describes one grouping level of a query: a path, a sort direction, a dynamic flag, a data type
 * and an optional DatePart. Scalar values are read and written directly in the property
 * collection. DatePart is kept as a typed field, mirrored in a nested collection and rebuilt by
 * onPropertiesSet.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query.grouping
{
    [Bindable(true)]
	public class Grouping
	: Propertied
    {
        #region Properties

        private DatePart _datePart;

		[Bindable(true)]
		public DatePart DatePart()
		{
			return _datePart;
		}

		public Grouping DatePart(DatePart datePart)
		{
			_datePart = datePart;
			// A null date part clears the field and passes null for the nested entry.
			this.Properties.Properties(Names.DatePart, datePart?.Properties);
			return this;
		}

		[Bindable(true)]
		[PathEditor()]
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public Grouping Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		[Bindable(true)]
		public SortDirection SortDirection()
		{
			// SortDirection is namespace-qualified because inside this class the name refers to
			// the method. A missing value reads as SortDirection.Default.
			return Properties.EnumOrDefault(Names.SortDirection, sort.SortDirection.Default);
		}

		public Grouping SortDirection(SortDirection sortDirection)
		{
			Properties.Enum(Names.SortDirection, sortDirection);
			return this;
		}

		public bool IsDynamic()
		{
			// Reads false when no IsDynamic value is stored.
			return Properties.BoolOrDefault(Names.IsDynamic, false).Value;
		}

		public Grouping IsDynamic(bool isDynamic)
		{
			Properties.Bool(Names.IsDynamic, isDynamic, false);
			return this;
		}

		public EntityAttributeDataType DataType()
		{
			return Properties.EnumOrDefault(Names.DataType, EntityAttributeDataType.Default);
		}

		public Grouping DataType(EntityAttributeDataType dataType)
		{
			Properties.Enum(Names.DataType, dataType, EntityAttributeDataType.Unassigned);
			return this;
		}

		#endregion Properties

		#region Construction

		public Grouping() : base(Names.Grouping) { }

		public Grouping(PropertyCollection properties) : base(properties) { }

		#endregion Construction

		#region Overrides

		/// <summary>
		/// Rebuilds the date part only when a nested DatePart entry exists; otherwise the current
		/// field is kept.
		/// </summary>
		protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

			var properties = Properties.Properties(Names.DatePart);

			if (properties != null)
			{
				_datePart = new DatePart(properties);
			}
		}

		#endregion Overrides

		#region Inner Classes

		private static class Names
		{
			public const string Grouping = "Grouping";
			public const string DatePart = "DatePart";
			public const string Path = "Path";
			public const string SortDirection = "SortDirection";
			public const string IsDynamic = "IsDynamic";
			public const string DataType = "DataType";
		}

        #endregion Inner Classes
    }
}
