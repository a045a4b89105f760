/*
 * Reads and writes LookupList XML on top of AppResourceLoaderBase, whose shared handling runs
 * first in both directions. Each override then adds the list fields, its key, one Value element
 * per value through LookupListValueLoader, and an attribute groups element.
 */
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.entity.data.lookup.loader
{
    public class LookupListLoader : AppResourceLoaderBase<LookupList>
    {
        public LookupListLoader() : base("LookupList", "LookupLists") { }

        protected override void createFromXml(XElement lookupListXml, LookupList lookupList)
        {
            base.createFromXml(lookupListXml, lookupList);

            //Check to see if the lookupListXml is from the elastic index
            XElement element = lookupListXml.Descendants("LookupList").FirstOrDefault() ?? lookupListXml;

            // Fields come from element, which is the first LookupList descendant when one exists
            // and otherwise the input itself. A missing ConfigurationDisabled reads as false, and
            // a missing Scope reads as Default.
            lookupList.AppName = element.GetString("AppName");
            lookupList.Name = element.GetString("Name");
            lookupList.Label = element.GetString("Label");
            lookupList.Description = element.GetString("Description");
            lookupList.ConfigurationDisabled = element.GetBool("ConfigurationDisabled", false);
            lookupList.Scope = element.GetEnum<LookupListScope>("Scope", LookupListScope.Default);
            lookupList.ChildLevels = element.GetInt("ChildLevels");
            lookupList.IsDynamic = element.TryGetBool("IsDynamic");

            var entityKeyLoader = new EntityKeyLoader();
            // Key is replaced only when a Key child exists; otherwise the key already on the
            // object is kept.
            if (element.Element("Key") != null)
            {
                lookupList.Key = entityKeyLoader.CreateFromXml(element.Element("Key"));
            }

            var valueElements = element.Elements("Value");
            var lookupValueLoader = new LookupListValueLoader();
            foreach (var valueElement in valueElements)
            {
                // Values are appended through the Values getter, so they add to any values already
                // on the object.
                lookupList.Values.Add(lookupValueLoader.CreateFromXml(valueElement));
            }

            // Attribute groups are looked up on the outer lookupListXml rather than on element,
            // and are assigned only when that child exists.
            var attributeGroupsElement = lookupListXml.Element("LookupList.AttributeGroups");
            if (attributeGroupsElement != null)
            {
                PropertyCollection propCol = new PropertyCollection(attributeGroupsElement);
                lookupList.AttributeGroups = new alnevan.galnelio.attributegroup.AttributeGroupCollection(propCol);
            }
        }

        protected override void createXml(LookupList lookupList, XElement lookupListXml)
        {
            base.createXml(lookupList, lookupListXml);

            lookupListXml.SetValue("AppName", lookupList.AppName);
            lookupListXml.SetValue("Name", lookupList.Name);
            lookupListXml.SetValue("Label", lookupList.Label);
            lookupListXml.SetValue("Description", lookupList.Description);
            lookupListXml.SetValue("ConfigurationDisabled", lookupList.ConfigurationDisabled, false);
            lookupListXml.SetValue("ChildLevels", lookupList.ChildLevels, 0);
            lookupListXml.SetValue("Scope", lookupList.Scope, LookupListScope.Default);
            // A null IsDynamic writes nothing. Otherwise the negated value goes in as the third
            // argument, so the value never equals it; for true the call is SetValue("IsDynamic",
            // true, false).
            if (lookupList.IsDynamic.HasValue)
            {
                lookupListXml.SetValue("IsDynamic", lookupList.IsDynamic.Value, !lookupList.IsDynamic.Value);
            }

            // An empty key writes no Key element, so reading back keeps whatever key the object
            // already has.
            if (lookupList.Key != null && !lookupList.Key.IsEmpty())
            {
                var entityKeyLoader = new EntityKeyLoader();
                lookupListXml.Add(entityKeyLoader.CreateXml(lookupList.Key));
            }

            if (lookupList.Values != null)
            {
                var lookupValueLoader = new LookupListValueLoader();

                foreach (LookupListValue listValue in lookupList.Values)
                {
                    lookupListXml.Add(lookupValueLoader.CreateXml(listValue));
                }
            }

            // Reading AttributeGroups goes through the lazy getter, which creates an empty
            // collection on the list if it had none. The element is added only when the collection
            // has entries.
            if (lookupList.AttributeGroups != null && lookupList.AttributeGroups.Any())
            {
                XElement attributeGroupElement = lookupList.AttributeGroups.Properties.CreateXml();
                lookupListXml.Add(attributeGroupElement);
            }
        }
    }
}
