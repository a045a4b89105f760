using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
	/// <summary>
	/// Groups the width sets of several grids, one DataGridColumnsSetting for each grid key.
	/// </summary>
	public class DataGridColumnsSettings : PropertiedCollection<DataGridColumnsSetting>
	{
		/// <summary>
		/// The factory rebuilds each stored child collection as a DataGridColumnsSetting.
		/// </summary>
		public DataGridColumnsSettings() : base("DataGridsSizes", createColumnSize) { }
		public DataGridColumnsSettings(PropertyCollection properties) : base(properties, createColumnSize) { }

		private static DataGridColumnsSetting createColumnSize(PropertyCollection properties)
		{
			return new DataGridColumnsSetting(properties);
		}
	}
}
