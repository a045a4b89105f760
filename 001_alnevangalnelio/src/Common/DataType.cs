/*
 * Value kinds numbered from String, which is zero and therefore the default.
 */
namespace alnevan.galnelio.common
{
	public enum DataType
	{
		String = 0, 
		Boolean, 
		Integer, 
		Xml,
		DateTime,
		Enum,
	}
}
