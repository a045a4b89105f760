/*
 * Maps one lookup list value to a Value element whose text is the stored value. KeyField, Label,
 * ParentValue, DisplayOrder and Id are set through the XElement helpers.
 */
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.data.lookup.loader
{
    public class LookupListValueLoader : LoaderBase<LookupListValue>
    {
        public LookupListValueLoader() : base("Value", "LookupListValues") { }

        protected override void createFromXml(XElement lookupListValueXml, LookupListValue lookupListValue)
        {
            string keyField = lookupListValueXml.GetString("KeyField");

            // The element's own text is the value, and it passes through StringHelper.XmlDecode on
            // the way in.
            string value = StringHelper.XmlDecode(lookupListValueXml.Value);

            string label = lookupListValueXml.GetString("Label");

            string parentValue = lookupListValueXml.GetString("ParentValue");

            long displayOrder = lookupListValueXml.GetLong("DisplayOrder");

            lookupListValue.KeyField = keyField;
            lookupListValue.Value = value;
            lookupListValue.Label = label;
            lookupListValue.DisplayOrder = displayOrder;
            lookupListValue.ParentValue = parentValue;

            // Only the Id is restored, into a new EntityKey, and it is 0 when absent; the domain
            // and partition parts of the key are not read.
            lookupListValue.Key = new EntityKey { Id = lookupListValueXml.GetLong("Id", 0) };
        }

        protected override void createXml(LookupListValue lookupListValue, XElement lookupListValueXml)
        {
            // A null or empty Value, and likewise KeyField, is skipped, so nothing is written for
            // it.
            if (!String.IsNullOrEmpty(lookupListValue.Value))
            {
                lookupListValueXml.Value = lookupListValue.Value;
            }
            if (!String.IsNullOrEmpty(lookupListValue.KeyField))
            {
                lookupListValueXml.SetValue("KeyField", lookupListValue.KeyField);
            }

            // Only the Id is written, and only for a non-null, non-empty key, which matches what
            // createFromXml reads.
            if (lookupListValue.Key != null && !lookupListValue.Key.IsEmpty())
            {
                lookupListValueXml.SetValue("Id", lookupListValue.Key.Id, 0);
            }

            // ParentValue and Label are always handed to SetValue, even when null.
            lookupListValueXml.SetValue("DisplayOrder", lookupListValue.DisplayOrder, 0);
            lookupListValueXml.SetValue("ParentValue", lookupListValue.ParentValue);
            lookupListValueXml.SetValue("Label", lookupListValue.Label);
        }
    }
}
