/*
 * Pairs a field name with a label; the copy constructor duplicates both strings.
 */
namespace alnevan.galnelio.data
{
	public class DataSourceGroup
	{
		#region Members
		private string _fieldName;
		#endregion

		#region Constructor
		public DataSourceGroup()
		{
		}

		public DataSourceGroup(string fieldName, string label)
		{
			FieldName = fieldName;
			Label = label;
		}

		public DataSourceGroup(DataSourceGroup group)
		{
			FieldName = group.FieldName;
			Label = group.Label;
		}
		#endregion

		#region Public members
		public string FieldName
		{
			get { return _fieldName; }
			set	{ _fieldName = value; }
		}

		/// <summary>
		/// Label is private, so only the constructors set it and nothing outside the class can read
		/// it.
		/// </summary>
		private string Label { get; set; }
		#endregion
	}
}
