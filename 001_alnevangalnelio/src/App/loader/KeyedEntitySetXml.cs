/*
 * Name strings for keyed entity sets, covering the set, its plural, Key and EntitySet, each equal
 * to its field name.
 */
namespace alnevan.galnelio.app.loader
{
	public static class KeyedEntitySetXml
	{
		public const string KeyedEntitySet = "KeyedEntitySet";
		public const string KeyedEntitySets = "KeyedEntitySets";
		public const string Key = "Key";
		public const string EntitySet = "EntitySet";
	}
}
