/*
 * Top-level collection, named "DataGridsSizes", of per-grid column size sets; each entry is a
 * DataGridColumnsSetting built by the factory below from its PropertyCollection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
	public class DataGridColumnsSettings : PropertiedCollection<DataGridColumnsSetting>
	{
		public DataGridColumnsSettings() : base("DataGridsSizes", createDataGridColumnsSetting) { }
		public DataGridColumnsSettings(PropertyCollection properties) : base(properties, createDataGridColumnsSetting) { }

		private static DataGridColumnsSetting createDataGridColumnsSetting(PropertyCollection properties)
		{
			return new DataGridColumnsSetting(properties);
		}
	}
}
