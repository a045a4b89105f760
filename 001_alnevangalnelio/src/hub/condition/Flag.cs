/*
 * A plain holder for a named value and the entity attribute data type that value has.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.condition
{
	public class Flag
	{
		public string Name { get; set; }

		public EntityAttributeDataType DataType { get; set; }

		public string Value { get; set; }

		public Flag()
		{
			
		}
	}
}
