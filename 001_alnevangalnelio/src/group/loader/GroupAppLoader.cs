/*
 * Converts a group's app assignment between object and XML, covering its scalar fields, its roles
 * and its sharing filters. Roles go through one AppRoleLoader held in a field and reused for every
 * read and write. Sharing filters go through a PropertyCollection wrapped in a
 * SharingFilterCollection. Both nested parts are optional: when their elements are absent, reading
 * leaves those properties untouched, and when the properties are null, writing adds no element.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group.loader
{
    public class GroupAppLoader : LoaderBase<GroupApp>
    {
        private readonly AppRoleLoader _appRoleLoader = new AppRoleLoader();

        public GroupAppLoader() : base("App", "Apps") {}

        protected override void createFromXml(XElement groupAppXml, GroupApp groupApp)
        {
            groupApp.GroupId = groupAppXml.GetLong("GroupId");
            groupApp.IsInherited = groupAppXml.GetBool("IsInherited");
            groupApp.Label = groupAppXml.GetString("Label");
            groupApp.Name = groupAppXml.GetString("Name");
            groupApp.PartitionId = groupAppXml.GetLong("PartitionId");
            groupApp.Ref = groupAppXml.GetString("Ref");
            groupApp.ShareFilterName = groupAppXml.GetString("ShareFilterName");
            groupApp.ShareFilterEnabled = groupAppXml.GetBool("ShareFilterEnabled");

            XElement rolesXml = groupAppXml.Element("Roles");
            if (rolesXml != null)
            {
                groupApp.Roles = _appRoleLoader.CreateListFromXml(rolesXml).ToList();
            }
            // AppScope is written as its enum name and parsed back here, with AppScope.Default
            // given as the fallback.
            groupApp.AppScope = EnumHelper<AppScope>.Parse(groupAppXml.GetString("AppScope"), AppScope.Default);

            XElement sharingFiltersPropsXml = groupAppXml.Element("GroupApp.SharingFilters");
            if(sharingFiltersPropsXml != null)
            {
                // The properties are built from the whole GroupApp.SharingFilters element, with an
                // empty string and two nulls as the remaining arguments, and are then wrapped as
                // the app's sharing filters.
                var propertyCollection = new PropertyCollection(sharingFiltersPropsXml, "", null, null);
                groupApp.SharingFilters = new SharingFilterCollection(propertyCollection);
            }
        }

        protected override void createXml(GroupApp groupApp, XElement groupAppXml)
        {
            groupAppXml.SetValue("GroupId", groupApp.GroupId, 0L);
            groupAppXml.SetValue("IsInherited", groupApp.IsInherited, false);
            groupAppXml.SetValue("Label", groupApp.Label);
            groupAppXml.SetValue("Name", groupApp.Name);
            groupAppXml.SetValue("PartitionId", groupApp.PartitionId, 0L);
            groupAppXml.SetValue("Ref", groupApp.Ref);
            groupAppXml.SetValue("AppScope", groupApp.AppScope.ToString());
            groupAppXml.SetValue("ShareFilterName", groupApp.ShareFilterName);
            groupAppXml.SetValue("ShareFilterEnabled", groupApp.ShareFilterEnabled, false);

            if (groupApp.Roles != null)
            {
                groupAppXml.Add(_appRoleLoader.CreateListXml(groupApp.Roles));
            }
            if (groupApp.SharingFilters != null)
            {
                // Reading looks for a child named GroupApp.SharingFilters, so the element that
                // CreateXml builds from the GroupApp prefix must carry that name for the filters
                // to survive a round trip.
                XElement sharingFiltersPropsXml = groupApp.SharingFilters.Properties.CreateXml("GroupApp");
                groupAppXml.Add(sharingFiltersPropsXml);
            }
        }
    }
}
