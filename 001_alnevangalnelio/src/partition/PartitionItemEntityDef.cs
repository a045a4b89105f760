/*
 * Pairs an app name with an entity definition name, as held in a PartitionItem's EntityDefs list;
 * neither value is checked.
 */
namespace alnevan.galnelio.partition
{
    public class PartitionItemEntityDef
    {
        private string _appName;
        private string _entityDefName;

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }
    }
}
