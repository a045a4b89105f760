/*
 * Keeps AttributeToken items in a named, property-backed collection. A static factory lets the
 * base PropertiedCollection wrap each item's PropertyCollection in a new AttributeToken.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.common;

namespace alnevan.galnelio.configuration
{
	public class AttributeTokenCollection : PropertiedCollection<AttributeToken>
	{
		#region " Constructors "
		public AttributeTokenCollection(String name)
			: base(name, createAttributeToken)
		{}

		public AttributeTokenCollection(PropertyCollection properties)
			: base(properties, createAttributeToken)
		{}
		#endregion

		#region " Privates "
		private static AttributeToken createAttributeToken(PropertyCollection properties)
		{
			return new AttributeToken(properties);
		}
		#endregion
	}
}
