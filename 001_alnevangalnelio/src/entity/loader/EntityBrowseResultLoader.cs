/*
 * Wraps one browsed entity in a result element and hands the entity itself to an EntityLoader in
 * both directions. A result element with no Entity child reads back with no entity, and a result
 * with no entity writes an empty element.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using System.Xml.Linq;
using Xml = alnevan.galnelio.entity.loader.EntityBrowseXml;

namespace alnevan.galnelio.entity.loader
{
    public class EntityBrowseResultLoader
        : LoaderBase<EntityBrowseResult>
    {
        public EntityBrowseResultLoader(SessionInstance sessionInstance)
            : base(Xml.EntityBrowseResult, Xml.EntityBrowseResults, sessionInstance)
        { }

        protected override void createFromXml(XElement entityBrowseResultXml, EntityBrowseResult entityBrowseResult)
        {
            var xElement = entityBrowseResultXml.Element(Xml.Entity);
            if (xElement != null)
            {
                // A new EntityLoader is built on each call with this loader's Session.
                var entityLoader = new EntityLoader(Session);
                entityBrowseResult.Entity = entityLoader.CreateFromXml(xElement);
            }
        }

        protected override void createXml(EntityBrowseResult entityBrowseResult, XElement entityBrowseResultXml)
        {
            if (entityBrowseResult.Entity != null)
            {
                var entityLoader = new EntityLoader(Session);
                entityBrowseResultXml.Add(entityLoader.CreateXml(entityBrowseResult.Entity));
            }
        }
    }
}
