/*
 * Maps a FilterColumn to and from XML through LoaderBase, which supplies the element and list
 * names. Only the four column properties are handled here. SharingConfigurationLoader uses the
 * list methods of this loader to read and write a configuration's FilterColumns.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class FilterColumnLoader : LoaderBase<FilterColumn>
    {
        /// <summary>
        /// FilterColumn names each item and FilterColumns names the list wrapper;
        /// SharingConfigurationLoader looks for that same FilterColumns element when it reads.
        /// </summary>
        public FilterColumnLoader() : base("FilterColumn", "FilterColumns")
        {

        }

        protected override void createFromXml(XElement sharingFilterColumnXml, FilterColumn sharingFilterColumn)
        {
            sharingFilterColumn.EntityDefAttributeName = sharingFilterColumnXml.GetString("EntityDefAttributeName");
            sharingFilterColumn.DataSourceFieldName = sharingFilterColumnXml.GetString("DataSourceFieldName");
            sharingFilterColumn.Label = sharingFilterColumnXml.GetString("Label");
            // DataType is stored as text; text that is missing or not recognised falls back to
            // EntityAttributeDataType.None, which is passed as the default.
            sharingFilterColumn.DataType = EnumHelper<EntityAttributeDataType>.Parse(sharingFilterColumnXml.GetString("DataType"),EntityAttributeDataType.None);
        }

        protected override void createXml(FilterColumn sharingFilterColumn, XElement sharingFilterColumnXml)
        {
            sharingFilterColumnXml.SetValue("EntityDefAttributeName",sharingFilterColumn.EntityDefAttributeName);
            sharingFilterColumnXml.SetValue("DataSourceFieldName", sharingFilterColumn.DataSourceFieldName);
            sharingFilterColumnXml.SetValue("Label", sharingFilterColumn.Label);
            // It is written with ToString so that the name-based parse above can read it back.
            sharingFilterColumnXml.SetValue("DataType", sharingFilterColumn.DataType.ToString());
        }
    }
}
