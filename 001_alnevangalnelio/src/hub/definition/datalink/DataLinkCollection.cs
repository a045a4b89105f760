/*
 * Holds an ordered list of data links stored under one property collection. A factory passed to
 * the base collection turns each stored child into the matching DataLink subclass. The list also
 * keeps a reference to the container that owns it and can swap an app part reference for a
 * replacement during part assembly.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.datalink
{
    public class DataLinkCollection: PropertiedCollection<DataLink>, IPartContainer<alnevan.galnelio.hub.definition.visual.IDataLinkContainer>
    {
        /// <summary>
        /// Set only through the fluent Container setter and not written to the properties.
        /// </summary>
        private alnevan.galnelio.hub.definition.visual.IDataLinkContainer _parentContainer;
        public DataLinkCollection(string collectionName)
            : base(collectionName, createDataLink) { }
            

        public DataLinkCollection(PropertyCollection properties)
            : base(properties, createDataLink) { }

        /// <summary>
        /// Chooses the subclass by the stored child's PropertyName. For the links defined
        /// alongside, these strings equal the names their parameterless constructors pass to the
        /// base, so a child named Boolean becomes a BooleanDataLink and Cost becomes a
        /// CostDataLink. The comparison is exact and case-sensitive, so "boolean" matches no case
        /// and the method returns null.
        /// </summary>
        static DataLink createDataLink(PropertyCollection properties)
        {
            if (properties.PropertyName == "Text")
            {
                return new TextDataLink(properties);
            }
            if (properties.PropertyName == "Number")
            {
                return new NumberDataLink(properties);
            }
            if (properties.PropertyName == "Queried")
            {
                return new QueriedDataLink(properties);
            }
            if (properties.PropertyName == "References")
            {
                return new ReferencesDataLink(properties);
            }
            if (properties.PropertyName == "PortableViews")
            {
                return new PortableViewsDataLink(properties);
            }
            if (properties.PropertyName == "Multiply")
            {
                return new MultiplyDataLink(properties);
            }
            if (properties.PropertyName == "Divide")
            {
                return new DivideDataLink(properties);
            }
            if (properties.PropertyName == "Add")
            {
                return new AddDataLink(properties);
            }
            if (properties.PropertyName == "Increment")
            {
                return new IncrementDataLink(properties);
            }
            if (properties.PropertyName == "Entity")
            {
                return new EntityDataLink(properties);
            }
            if (properties.PropertyName == "Partition")
            {
                return new PartitionDataLink(properties);
            }
            if (properties.PropertyName == "Attribute")
            {
                return new AttributeDataLink(properties);
            }
            if (properties.PropertyName == "Items")
            {
                return new ItemsDataLink(properties);
            }
            if (properties.PropertyName == "Subtract")
            {
                return new SubtractDataLink(properties);
            }
            if (properties.PropertyName == "Cost")
            {
                return new CostDataLink(properties);
            }
            if (properties.PropertyName == "Boolean")
            {
                return new BooleanDataLink(properties);
            }
            if (properties.PropertyName == "Function")
            {
                return new FunctionDataLink(properties);
            }
            if (properties.PropertyName == "CurrentUser")
            {
                return new CurrentUserDataLink(properties);
            }
            return null;
        }

        /// <summary>
        /// Looks among the app part references whose PropertyName equals the part's. It takes the
        /// first one whose part reference has the same app name and name, and when one is found it
        /// puts the replacement, cast to FunctionDataLink, at that item's index.
        /// </summary>
        public void ReplacePart(PartToAssemble part, Propertied replacement)
        {
            var items = this.OfType<alnevan.galnelio.app.parts.IAppPartReference>().Where(d => d.Properties.PropertyName.Equals(part.Properties.PropertyName));
            
            if (items.Any())
            {
                // Items without a part reference are skipped by the null check before any names
                // are compared.
                var item = items.FirstOrDefault(d => d.PartReference() != null && d.PartReference().AppName().Equals(part.PartReference().AppName()) && d.PartReference().Name().Equals(part.PartReference().Name()));
                FunctionDataLink datalink = item as FunctionDataLink;
                var index = this.IndexOf(datalink);
                if (item != null) {
                    FunctionDataLink oldValue = replacement as FunctionDataLink;
                    Replace(index, oldValue);
                }
            }
        }

        public alnevan.galnelio.hub.definition.visual.IDataLinkContainer Container()
        {
            return _parentContainer;
        }

        /// <summary>
        /// Returns the collection itself so the call can be chained.
        /// </summary>
        public DataLinkCollection Container(alnevan.galnelio.hub.definition.visual.IDataLinkContainer parentContainer)
        {
            _parentContainer = parentContainer;
            return this;
        }
        protected override void onPropertiesSet()
        {
			base.onPropertiesSet();
		}
    }
}
