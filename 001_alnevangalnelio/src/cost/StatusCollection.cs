/*
 * Typed collection of Status items. Both constructors give the base collection
 * createConfigurationStatus, so each stored property collection is wrapped as a Status.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost
{
	public class StatusCollection : PropertiedCollection<Status>
	{
		#region Constructors

		public StatusCollection(string name)
			: base(name, createConfigurationStatus)
		{
		}

		public StatusCollection(PropertyCollection properties)
			: base(properties, createConfigurationStatus)
		{
		}

		#endregion

		private static Status createConfigurationStatus(PropertyCollection properties)
		{
			return new Status(properties);
		}
	}
}
