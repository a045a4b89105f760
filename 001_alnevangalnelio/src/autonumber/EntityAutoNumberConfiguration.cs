/*
 * Groups the auto numbers defined for one entity definition with that definition's name and
 * display name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.autonumber
{
	public class EntityAutoNumberConfiguration
	{
		private string _entityDefName;
		private string _displayName;
		private AutoNumberCollection _autoNumbers;

		public string EntityDefName
		{
			get { return _entityDefName; }
			set { _entityDefName = value; }
		}

		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}

		public AutoNumberCollection AutoNumbers
		{
			get { return _autoNumbers; }
			set { _autoNumbers = value; }
		}

		public EntityAutoNumberConfiguration()
		{
			// Starts with a collection named AutoNumberConfigurations, the element name the loader
			// reads, so AutoNumbers is not null before loading.
			AutoNumbers = new AutoNumberCollection("AutoNumberConfigurations");
		}
		

	}
}
