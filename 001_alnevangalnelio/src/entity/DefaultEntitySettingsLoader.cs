/*
 * Reads and writes DefaultEntitySettings as XML, handing the "DefaultEntity" child element to an
 * EntityLoader in both directions. createFromXml fills each setting from a named value. When that
 * child element is absent, it uses a new empty Entity instead. createXml writes the same names
 * back and appends the entity element only when a default entity is set, so a loaded and re-saved
 * resource keeps its entity.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.session;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity
{
	public class DefaultEntitySettingsLoader : LoaderBase<DefaultEntitySettings>
	{
		private readonly EntityLoader _entityLoader;

		public DefaultEntitySettingsLoader()
			: base("DefaultEntitySetting", "DefaultEntitySettings")
		{
			// The cast on null picks the EntityLoader constructor that takes a SessionInstance, so
			// the loader is built with no session.
			_entityLoader = new EntityLoader((SessionInstance)null);
		}

		protected override void createFromXml(XElement appResourceXml, DefaultEntitySettings appResource)
		{
			appResource.DataSourceName = appResourceXml.GetString("DataSourceName");
			// DefaultEntitySettingsType.Default is passed as the fallback value for the "Type"
			// text.
			appResource.Type = EnumHelper<DefaultEntitySettingsType>.Parse(appResourceXml.GetString("Type"), DefaultEntitySettingsType.Default);
			var defaultEntityXml = appResourceXml.Element("DefaultEntity");
			// A missing "DefaultEntity" element still yields a non-null entity, so readers of
			// DefaultEntity need no null check after loading.
			appResource.DefaultEntity = defaultEntityXml == null ? new Entity() : _entityLoader.CreateFromXml(defaultEntityXml);
			appResource.InitialDefaultCount = appResourceXml.GetInt("InitialDefaultCount");
			appResource.RemoveUnmodifiedInserts = appResourceXml.GetBool("RemoveUnmodifiedInserts");
		}

		protected override void createXml(DefaultEntitySettings appResource, XElement appResourceXml)
		{
			appResourceXml.SetValue("DataSourceName", appResource.DataSourceName);
			appResourceXml.SetValue("Type", appResource.Type);
			appResourceXml.SetValue("InitialDefaultCount", appResource.InitialDefaultCount, 0);
			appResourceXml.SetValue("RemoveUnmodifiedInserts", appResource.RemoveUnmodifiedInserts);

			if (appResource.DefaultEntity != null)
			{
				// The built element is attached to appResourceXml so the default entity
				// reaches the written XML.
				appResourceXml.Add(_entityLoader.CreateXml(appResource.DefaultEntity, "DefaultEntity"));
			}
		}
	}
}
