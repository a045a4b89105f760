/*
 * Holds a table description (an entity definition name, its columns and an IgnoreInvalidates flag)
 * and can deep-copy itself and derive an SQL object name from the entity name.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.loader;
using System.Collections.Generic;


namespace alnevan.galnelio.datastore
{
    [Loader(typeof(BaseTableLoader))]
    public class BaseTable : AppResourceBase
    {
        public BaseTable()
        {
            Columns = new List<BaseTableColumn>();
        }

        /// <summary>
        /// Each column is copied through its own copy constructor, so the copy shares no column
        /// objects with the source; a null source list leaves the empty list set by this().
        /// </summary>
        public BaseTable(BaseTable table):this()
        {
            EntityDefName = table.EntityDefName;
            IgnoreInvalidates = table.IgnoreInvalidates;           

            if (table.Columns != null)
            {
                foreach (var column in table.Columns)
                {
                    Columns.Add(new BaseTableColumn(column));
                }
            }
        }

        public string EntityDefName { get; set; }
        public List<BaseTableColumn> Columns { get; set; }
        public bool IgnoreInvalidates { get; set; }

        public string SafeSqlObjectName
        {
            get 
            {
                if(string.IsNullOrEmpty(EntityDefName))
                {
                    throw new PlatformException("BaseTable missing EntityDefName");
                }

                // Every dot becomes an underscore, e.g. "crm.Contact" gives "crm_Contact".
                return EntityDefName.Replace(".", "_"); 
            }
        }
    }
}
