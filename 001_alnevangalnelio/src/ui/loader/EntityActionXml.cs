/*
 * Names for entity action definitions: debug, reference, menu item, name, permission, the element
 * and its list, entity definition, entity type and a where condition. Ref, Name, Permission,
 * MenuItem and EntityDef share their text with ControlXml.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class EntityActionXml
	{
        public const string Debug = @"Debug";
        public const string Ref = @"Ref";
        public const string MenuItem = @"MenuItem";
        public const string Name = @"Name";
        public const string Permission = @"Permission";
        public const string EntityAction = @"EntityAction";
        public const string EntityActions = @"EntityActions";
        public const string EntityDef = @"EntityDef";
        public const string EntityType = @"EntityType";
        public const string Where = @"Where";
    }
}
