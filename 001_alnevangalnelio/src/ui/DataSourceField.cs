/*
 * Names a data path together with the conditions listed in When; the copy constructor copies each
 * Conditional, and When is non-null after either constructor.
 */
using System.Collections.Generic;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.ui
{
	public class DataSourceField
	{
		public string Path { get; set; }
		public List<Conditional> When { get; set; }

		public DataSourceField()
		{
			When = new List<Conditional>();
		}
		public DataSourceField(DataSourceField dataSourceField)
		{
			Path = dataSourceField.Path;
			When = new List<Conditional>();
			if (dataSourceField.When != null)
			{
				foreach (Conditional item in dataSourceField.When)
				{
					When.Add(new Conditional(item));
				}
			}
		}
	}
}
