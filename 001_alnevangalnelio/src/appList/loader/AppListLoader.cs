/*
 * Converts AppList objects to and from entity records and XML. The two CreateFromEntity overloads
 * build an AppList from an Entity or an EntityData, each copying a different subset of fields.
 * createFromXml and createXml override the LoaderBase hooks and read and write the full set of
 * properties as child values of one AppList element. The constructor gives the base the element
 * names "AppList" and "AppLists" and an optional session.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System;
using System.Xml.Linq;
using static alnevan.galnelio.utility.XDocExtensions;

namespace alnevan.galnelio.applist.loader
{
    public class AppListLoader : LoaderBase<AppList>
    {
        /// <summary>
        /// Delegates with a null session.
        /// </summary>
        public AppListLoader() : this(null)
        {
        }

        public AppListLoader(SessionInstance session)
            : base("AppList", "AppLists", session)
        {
        }

        /// <summary>
        /// Copies only the attributes the entity has, so fields without an attribute keep their
        /// defaults. AppName and Name use an "as string" cast, so a non-string value becomes null,
        /// while DomainShareId and CustomLabel are converted with ToString when present.
        /// </summary>
        public AppList CreateFromEntity(Entity entity)
        {
            AppList appList = new AppList();

            EntityAttribute attrAppName = entity.GetAttribute("AppName");
            if (attrAppName != null)
            {
                appList.AppName = attrAppName.Value as string;
            }

            EntityAttribute attrDomainShareId = entity.GetAttribute("DomainShareId");
            if (attrDomainShareId != null && attrDomainShareId.Value != null)
            {
                appList.DomainShareId = attrDomainShareId.Value.ToString();
            }

            EntityAttribute attrCustomLabel = entity.GetAttribute("CustomLabel");
            if (attrCustomLabel != null && attrCustomLabel.Value != null)
            {
                appList.CustomLabel = attrCustomLabel.Value.ToString();
            }

            // Assigned unconditionally, unlike the neighbouring fields, so HostDomainKey receives
            // whatever GetValueText returns for a missing attribute.
            appList.HostDomainKey = entity.GetValueText("HostDomainKey");

            EntityAttribute attrHostDomainPartitionId = entity.GetAttribute("HostDomainPartitionId");
            // An attribute that exists but is empty leaves HostDomainPartitionId unset instead of
            // reading it as an integer.
            if (attrHostDomainPartitionId != null && !attrHostDomainPartitionId.IsEmpty())
            {
                appList.HostDomainPartitionId = entity.GetValueInteger("HostDomainPartitionId");
            }

            EntityAttribute attrName = entity.GetAttribute("Name");
            if (attrName != null)
            {
                appList.Name = attrName.Value as string;
            }

            string hostDomainLabel = entity.GetValueText("HostDomainLabel");
            if(hostDomainLabel != null)
            {
                appList.HostDomainLabel = hostDomainLabel;
            }

            appList.Key = entity.Key;

            return appList;
        }

        /// <summary>
        /// Has no presence checks and sets fewer fields than the Entity overload: CustomLabel and
        /// HostDomainLabel are not copied. A missing HostDomainPartitionId becomes 0, and the key
        /// is built from the EntityData itself.
        /// </summary>
        public AppList CreateFromEntity(EntityData entity)
        {
            AppList appList = new AppList();

            appList.AppName = entity.String("AppName");
            appList.DomainShareId = entity.String("DomainShareId");
            appList.HostDomainKey = entity.String("HostDomainKey");
            appList.HostDomainPartitionId = entity.IntegerOrDefault("HostDomainPartitionId", 0L);
            appList.Name = entity.String("Name");
            appList.Key = new EntityKey(entity);

            return appList;
        }

        protected override void createFromXml(XElement appListXml, AppList appList)
        {
            appList.CreatedDateTime = appListXml.GetDateTime("CreatedDateTime");
            appList.AllowDelete = appListXml.GetBool("AllowDelete");
            appList.AllowRename = appListXml.GetBool("AllowRename");
            appList.AllowReorder = appListXml.GetBool("AllowReorder");
            appList.AppName = appListXml.GetString("AppName");
            appList.DisplayOrder = appListXml.GetLong("DisplayOrder");
            appList.EntityType = appListXml.GetString("EntityType");
            appList.IsDefault = appListXml.GetBool("IsDefault");
            appList.IsNew = appListXml.GetBool("IsNew");
            appList.IsEnabled = appListXml.GetBool("IsEnabled");
            appList.Name = appListXml.GetString("Name");
            string appListLabel = appListXml.GetString("Label");
            // Label falls back to Name when it is null or empty: for example, Name "Tasks" with
            // Label "" gives Label "Tasks".
            appList.Label = string.IsNullOrEmpty(appListLabel) ? appList.Name : appListLabel;
            appList.DomainShareId = appListXml.GetString("DomainShareId");
            appList.HostDomainKey = appListXml.GetString("HostDomainKey");
            appList.HostDomainLabel = appListXml.GetString("HostDomainLabel");
            appList.HostDomainPartitionId = appListXml.GetLong("HostDomainPartitionId");
            appList.HostPartitionId = appListXml.GetLong("HostPartitionId");
            appList.IsUserLicensedForSharing = appListXml.GetBool("IsUserLicensedForSharing");

            // Without a Key element the list gets an empty EntityKey, so Key is never null after
            // loading.
            if (appListXml.Element("Key") != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                appList.Key = entityKeyLoader.CreateFromXml(appListXml.Element("Key"));
            }
            else
            {
                appList.Key = new EntityKey();
            }

            // HostResourceKey is touched only when a HostResource element exists. If that element
            // has no Key child, the result is an empty EntityKey. If the element itself is absent,
            // the property keeps its current value.
            XElement hostResource = appListXml.Element("HostResource");

            if (hostResource != null)
            {
                XElement hostResourceKey = hostResource.Element("Key");
                appList.HostResourceKey = hostResourceKey != null ? new EntityKeyLoader().CreateFromXml(hostResourceKey) : new EntityKey();
            }

            // Both enums are parsed from their text by EnumHelper, with the Default member passed
            // as the second argument.
            appList.Type = EnumHelper<alnevan.galnelio.appList.AppListType>.Parse(appListXml.GetString("Type"), alnevan.galnelio.appList.AppListType.Default);
            appList.ExchangeListType = EnumHelper<alnevan.galnelio.appList.ExchangeListType>.Parse(appListXml.GetString("ExchangeListType"), alnevan.galnelio.appList.ExchangeListType.Default);
            appList.IsClosed = appListXml.GetBool("IsClosed");
            appList.ClosedDateTime = appListXml.GetDateTime("ClosedDateTime");

            // SourceAppListKey follows the same pattern as HostResource: it is left alone when the
            // element is absent and set to an empty key when the Key child is missing.
            var appListXMLSource = appListXml.Element("SourceAppList");
            if (appListXMLSource != null)
            {
                XElement srcElement = appListXMLSource.Element("Key");
                appList.SourceAppListKey = srcElement != null ? new EntityKeyLoader().CreateFromXml(srcElement) : new EntityKey();
            }

            appList.CustomLabel = appListXml.GetString("CustomLabel");
        }

        /// <summary>
        /// Writes the key first and then each property. Each SetValue call passes the property's
        /// type default as the third argument. IsNew is read by createFromXml but is not written
        /// here.
        /// </summary>
        protected override void createXml(AppList appList, XElement appListXml)
        {
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();

            appListXml.Add(entityKeyLoader.CreateXml(appList.Key));
            appListXml.SetValue("CreatedDateTime", appList.CreatedDateTime, default(DateTime));
            appListXml.SetValue("AllowDelete", appList.AllowDelete, false);
            appListXml.SetValue("AllowRename", appList.AllowRename, false);
            appListXml.SetValue("AllowReorder", appList.AllowReorder, false);
            appListXml.SetValue("DisplayOrder", appList.DisplayOrder, 0L);
            appListXml.SetValue("AppName", appList.AppName, (string)null);
            appListXml.SetValue("EntityType", appList.EntityType, (string)null);
            appListXml.SetValue("IsDefault", appList.IsDefault, false);
            appListXml.SetValue("IsEnabled", appList.IsEnabled, false);
            appListXml.SetValue("Name", appList.Name, (string)null);
            appListXml.SetValue("Label", appList.Label, (string)null);
            appListXml.SetValue("DomainShareId", appList.DomainShareId, (string)null);
            appListXml.SetValue("HostDomainKey", appList.HostDomainKey, (string)null);
            appListXml.SetValue("HostDomainPartitionId", appList.HostDomainPartitionId, 0L);
            appListXml.SetValue("HostPartitionId", appList.HostPartitionId, 0L);
            appListXml.SetValue("HostDomainLabel", appList.HostDomainLabel, (string)null);
            appListXml.SetValue("IsUserLicensedForSharing", appList.IsUserLicensedForSharing, false);

            // The key is wrapped in a one-item list so that CreateListXml emits a HostResource
            // element containing Key. This is the shape createFromXml reads back.
            if (appList.HostResourceKey != null)
            {
                var keys = new System.Collections.Generic.List<EntityKey>() { appList.HostResourceKey };
                appListXml.Add(new EntityKeyLoader().CreateListXml(keys, "HostResource", "Key"));
            }

            // The enums are boxed to object and written through the SetValue overload that takes
            // no default value.
            appListXml.SetValue("Type", (object)appList.Type);
            appListXml.SetValue("ExchangeListType", (object)appList.ExchangeListType);
            appListXml.SetValue("IsClosed", appList.IsClosed, false);
            appListXml.SetValue("ClosedDateTime", appList.ClosedDateTime, default(DateTime));

            // Uses the same single-item list wrapping as HostResource, producing a SourceAppList
            // element with a Key child.
            if (appList.SourceAppListKey != null)
            {
                var keys = new System.Collections.Generic.List<EntityKey>() { appList.SourceAppListKey };
                appListXml.Add(new EntityKeyLoader().CreateListXml(keys, "SourceAppList", "Key"));
            }

            appListXml.SetValue("CustomLabel", appList.CustomLabel, (string)null);
        }
    }
}
