/*
 * Names for entity action lists: entity definition, reference, name, data source, list elements
 * and actions; EntityActions equals EntityActionXml.EntityActions.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class EntityActionListXml
	{
        public const string EntityDef = @"EntityDef";
        public const string Ref = @"Ref";
        public const string Name = @"Name";
        public const string DataSource = @"DataSource";
        public const string EntityActionList = @"EntityActionList";
        public const string EntityActionLists = @"EntityActionLists";
        public const string EntityActions = @"EntityActions";
    }
}
