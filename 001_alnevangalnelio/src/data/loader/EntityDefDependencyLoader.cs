/*
 * Maps an EntityDefDependency to and from XML. The object carries one entity definition name, read
 * and written under EntityDefName.
 */
using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.data.loader
{
    public class EntityDefDependencyLoader : LoaderBase<EntityDefDependency>
    {
        public EntityDefDependencyLoader() : base(Xml.EntityDefDependency, Xml.EntityDefDependencies)
        {
        }
        protected override void createFromXml(XElement entityDefDependencyXml, EntityDefDependency entityDefDependency)
        {
            entityDefDependency.EntityDefName = entityDefDependencyXml.GetString(Xml.EntityDefName);
        }
        protected override void createXml(EntityDefDependency entityDefDependency, XElement entityDefDependencyXml)
        {
            entityDefDependencyXml.SetValue(Xml.EntityDefName, entityDefDependency.EntityDefName);
        }
        /// <summary>
        /// Element names used by this loader. DataSourceLoader supplies
        /// DataSourceXml.EntityDefDependencies as the parent name when it writes a list.
        /// </summary>
        public static class Xml
        {
            public const string EntityDefDependencies = "EntityDefDependencies";
            public const string EntityDefDependency = "EntityDefDependency";
            public const string EntityDefName = "EntityDefName";
        }
    }
}
