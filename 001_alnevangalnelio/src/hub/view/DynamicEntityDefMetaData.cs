/*
 * Describes an entity definition for dynamic handling: its name, dynamic and visible flags, parent
 * definitions and a list of attribute descriptions. All of these are kept in property data except
 * EntityId. The attribute list is created by the first Attributes(...) call or rebuilt in
 * onPropertiesSet. Until one of those runs, Attributes() returns an empty sequence.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.view
{
    public class DynamicEntityDefMetaData : Propertied
    {
        private PropertiedCollection<DynamicEntityDefAttributeMetaData> _attributes;

        /// <summary>
        /// Plain auto-property kept only on the object; unlike every other member here, it is never
        /// read from or written to Properties.
        /// </summary>
        public long EntityId { get; set; }

        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public DynamicEntityDefMetaData EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }


        public bool IsDynamic()
        {
            return Properties.BoolOrDefault("IsDynamic", false).GetValueOrDefault();
        }

        public DynamicEntityDefMetaData IsDynamic(bool isDynamic)
        {
            Properties.Bool("IsDynamic", isDynamic);
            return this;
        }

        public bool IsVisible()
        {
            return Properties.BoolOrDefault("IsVisible", false).GetValueOrDefault();
        }

        public DynamicEntityDefMetaData IsVisible(bool isVisible)
        {
            Properties.Bool("IsVisible", isVisible);
            return this;
        }

        public IEnumerable<string> ParentEntityDefs()
        {
            // Reads with the same true flag that the setter writes with; keep the two in step if
            // either one changes.
            return Properties.Strings("ParentEntityDefs", true);
        }

        public DynamicEntityDefMetaData ParentEntityDefs(params string[] parentEntityDefs)
        {
            Properties.Strings("ParentEntityDefs", parentEntityDefs, true);
            return this;
        }

        public IEnumerable<DynamicEntityDefAttributeMetaData> Attributes()
        {
            return _attributes ?? OrderedHelper<DynamicEntityDefAttributeMetaData>.Empty;
        }

        public DynamicEntityDefMetaData Attributes(IEnumerable<DynamicEntityDefAttributeMetaData> attributes)
        {
            if (_attributes == null)
            {
                _attributes = new PropertiedCollection<DynamicEntityDefAttributeMetaData>(Properties.New("Attributes"));
            }
            // AddRange appends, so a second call extends the list rather than replacing it.
            _attributes.AddRange(attributes);
            return this;
        }


        public DynamicEntityDefMetaData() : base("DynamicEntityDefMetaData") { }

        public DynamicEntityDefMetaData(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Without this rebuild, Attributes() would stay empty for data loaded from properties.
            var attsProp = Properties.Properties("Attributes");
            if(attsProp != null)
            {
                _attributes = new PropertiedCollection<DynamicEntityDefAttributeMetaData>(attsProp);
            }
        }       
    }
}
