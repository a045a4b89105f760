/*
 * Collection of DataGridColumnSize items for one grid, identified by a key stored under
 * "DataGridKey", kept in a property element named "DataGridSizes".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
	public class DataGridColumnsSetting : PropertiedCollection<DataGridColumnSize>
	{
		private static class Names
		{
			public const string DataGridColumnsSettingKey = "DataGridKey";
			public const string DataGridColumnsSetting = "DataGridSizes";
		}

		public string ColumnSettingsKey()
		{
			return Properties.String("DataGridKey");
		}
		public DataGridColumnsSetting ColumnSettingsKey(string columnKey)
		{
			Properties.String("DataGridKey", columnKey);
			return this;
		}

		public DataGridColumnsSetting() : base("DataGridSizes", createColumnSize) { }
		public DataGridColumnsSetting(PropertyCollection properties) : base(properties, createColumnSize) { }

		/// <summary>
		/// Factory handed to the base collection by both constructors so it can wrap each
		/// PropertyCollection as a DataGridColumnSize.
		/// </summary>
		private static DataGridColumnSize createColumnSize(PropertyCollection properties)
		{
			return new DataGridColumnSize(properties);
		}
	}
}
