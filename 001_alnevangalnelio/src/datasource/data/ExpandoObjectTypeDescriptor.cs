/*
 * Describes an entity's properties to component-model consumers. GetProperties maps each attribute
 * of the wrapped EntitySchema to an ExpandoObjectPropertyDescriptor, choosing the property type
 * from the attribute's data type, and caches the resulting collection on the first call. Nested
 * entities become ExpandoObject or ExpandoObjectSource properties that carry the linked entity
 * name, and ExpandoObjectSource uses that name to walk child levels. For the media entity, an
 * image attribute is first added to the schema itself.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using alnevan.galnelio.datasource.schema;

namespace alnevan.galnelio.datasource.data
{
    public class ExpandoObjectTypeDescriptor: CustomTypeDescriptor
	{
        /// <summary>
        /// Name of the synthetic image attribute added to the media schema.
        /// </summary>
        private const string _imageDataAttributeName = "ImageData";

        /// <summary>
        /// The media branch of GetProperties adds to this schema object itself, so every other
        /// holder of the same schema sees the extra attribute.
        /// </summary>
        private readonly EntitySchema _schema;
        /// <summary>
        /// Built on the first GetProperties call and returned as-is from then on.
        /// </summary>
        private PropertyDescriptorCollection _propertyCollection;

        public ExpandoObjectTypeDescriptor(EntitySchema schema)
        {
            _schema = schema;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
			// Both overloads return the same cached collection.
			return GetProperties(new Attribute[0]);
        }

        public override PropertyDescriptor GetDefaultProperty()
        {
            // No attribute is marked as the default property.
            return null;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attributes filter is not applied; any filter gets the full collection, in the
            // order the schema's Attributes.Values enumerates.
            if (_propertyCollection == null)
            {
                /*
                 * Check for media i.e. the image attribute does not exist in the attribute.
                 * If it does not exist, dynamically add this attribute, which contains the actual image - This attribute is not present in
                 * stored objects regardless of whether there are multiple media attributes on an object with each being linked to a Media instance
                 */
                if (_schema.EntityDefName == "alnevan_Core.alnevan_Media")
                {
                    // The ContainsKey check stops a second descriptor over the same schema from
                    // adding the attribute twice, which Add would reject with an exception.
                    if (!_schema.Attributes.ContainsKey(_imageDataAttributeName))
                    {
                        _schema.Attributes.Add(_imageDataAttributeName, new EntitySchemaAttribute(_imageDataAttributeName, alnevan.galnelio.entity.EntityAttributeDataType.Image));
                    }
                }

                /*
                 * Go through schema attributes and build new list
                 */
                _propertyCollection = new PropertyDescriptorCollection(_schema.Attributes.Values.Select(a => getDescriptorForAttribute(a)).ToArray());
            }
            // The same instance is returned on every call, so schema changes made after the first
            // call are not reflected.
            return _propertyCollection;
        }

        /// <summary>
        /// Any data type not listed in the switch falls through to a property of type object.
        /// </summary>
        private ExpandoObjectPropertyDescriptor getDescriptorForAttribute(EntitySchemaAttribute attribute)
        {
            switch (attribute.DataType)
            {
                // Currency, Number and Percentage all become decimal.
                case alnevan.galnelio.entity.EntityAttributeDataType.Currency: 
                case alnevan.galnelio.entity.EntityAttributeDataType.Number:
                case alnevan.galnelio.entity.EntityAttributeDataType.Percentage:

                    return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(decimal));

                // Integer becomes long, not int.
                case alnevan.galnelio.entity.EntityAttributeDataType.Integer:
                    
                    return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(long));

                // AutoNumber, AutoSequence and every other text-like type become string.
                case alnevan.galnelio.entity.EntityAttributeDataType.AutoNumber: 
                case alnevan.galnelio.entity.EntityAttributeDataType.Encrypted: 
                case alnevan.galnelio.entity.EntityAttributeDataType.EmailAddress: 
                case alnevan.galnelio.entity.EntityAttributeDataType.Lookup: 
                case alnevan.galnelio.entity.EntityAttributeDataType.PhoneNumber: 
                case alnevan.galnelio.entity.EntityAttributeDataType.SocialNetwork: 
                case alnevan.galnelio.entity.EntityAttributeDataType.Text: 
                case alnevan.galnelio.entity.EntityAttributeDataType.TextTokenized: 
                case alnevan.galnelio.entity.EntityAttributeDataType.UnlimitedText: 
                case alnevan.galnelio.entity.EntityAttributeDataType.RichText: 
                case alnevan.galnelio.entity.EntityAttributeDataType.Url: 
                case alnevan.galnelio.entity.EntityAttributeDataType.Xml: 
                case alnevan.galnelio.entity.EntityAttributeDataType.PartitionSelector:
                case alnevan.galnelio.entity.EntityAttributeDataType.AutoSequence:

                    return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(string));

                case alnevan.galnelio.entity.EntityAttributeDataType.Boolean:
                    
                    return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(bool));

                // Date, DateTime and Time all become System.DateTime.
                case alnevan.galnelio.entity.EntityAttributeDataType.Date:                    
                case alnevan.galnelio.entity.EntityAttributeDataType.DateTime:
                case alnevan.galnelio.entity.EntityAttributeDataType.Time:
                
                    return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(System.DateTime));

                case alnevan.galnelio.entity.EntityAttributeDataType.Guid:

                    return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(System.Guid));

				case alnevan.galnelio.entity.EntityAttributeDataType.Entity:

					// One-to-one links become ExpandoObject, and every other cardinality becomes
					// an ExpandoObjectSource list. ExpandoObjectSource.GetItemProperties branches
					// on exactly these two property types to go down a level, and it stores the
					// linked entity name as the entityDef of any placeholder row it creates.
					if (attribute.Cardinality == alnevan.galnelio.entity.Cardinality.OneToOne)
					{
						return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(ExpandoObject), attribute.LinkedEntityDefName);
					}

                    /*
                     * The SOURCE is declared as an ExpandoObjectSource - Called the ExpandoObjectSourceDescriptor to set
                     */
					return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(ExpandoObjectSource), attribute.LinkedEntityDefName);

                case alnevan.galnelio.entity.EntityAttributeDataType.File:

					// Files are treated as a nested object but carry no linked entity name, so no
					// schema is attached.
					return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(ExpandoObject), null);

                case alnevan.galnelio.entity.EntityAttributeDataType.Image:

                    // Matches the synthetic ImageData attribute added for the media entity.
                    return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(System.Drawing.Image), null);

            }
			// Other types
			return new ExpandoObjectPropertyDescriptor(attribute.Name, typeof(object));
        }
    }
}
