/*
 * Converts entity auto number configurations between XML and objects. CreateListFromXml reads each
 * EntityAutoNumberConfiguration child through CreateFromXml, and CreateListXml yields one element
 * per configuration through CreateXml. In both directions, the auto numbers themselves pass
 * through a PropertyCollection.
 */
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.autonumber.loader
{
    public class EntityAutoNumberConfigurationLoader
	{
		public EntityAutoNumberConfiguration CreateFromXml(XElement entityAutoNumberConfigurationXml)
		{
			EntityAutoNumberConfiguration entityAutoNumberConfiguration = new EntityAutoNumberConfiguration();

			entityAutoNumberConfiguration.EntityDefName = entityAutoNumberConfigurationXml.GetString("EntityDefName");
			entityAutoNumberConfiguration.DisplayName = entityAutoNumberConfigurationXml.GetString("DisplayName");


			XElement autoNumberConfigurations = entityAutoNumberConfigurationXml.Element("AutoNumberConfigurations");

			// If the AutoNumberConfigurations element is missing, AutoNumbers keeps the collection
			// created by the constructor rather than becoming null.
			if( autoNumberConfigurations != null )
			{
				property.PropertyCollection properties = new property.PropertyCollection( autoNumberConfigurations );

				entityAutoNumberConfiguration.AutoNumbers = new autonumber.AutoNumberCollection(properties);
			}

			return entityAutoNumberConfiguration;
		}

		public XElement CreateXml( EntityAutoNumberConfiguration entityAutoNumberConfiguration )
		{
			XElement entityAutoNumberConfigurationXml = new XElement("EntityAutoNumberConfiguration");

			entityAutoNumberConfigurationXml.SetValue("EntityDefName", entityAutoNumberConfiguration.EntityDefName);
			entityAutoNumberConfigurationXml.SetValue("DisplayName", entityAutoNumberConfiguration.DisplayName);

			// The auto numbers element is added only when the collection has items, so a
			// configuration with none produces just the two name values.
			if( entityAutoNumberConfiguration.AutoNumbers.Count() > 0 )
			{
				XElement autoNumbers = entityAutoNumberConfiguration.AutoNumbers.Properties.CreateXml();

				entityAutoNumberConfigurationXml.Add(autoNumbers);
			}

			return entityAutoNumberConfigurationXml;
		}

		public List<EntityAutoNumberConfiguration> CreateListFromXml(XElement entityAutoNumberConfigurationsXml)
		{
			List<EntityAutoNumberConfiguration> list = new List<EntityAutoNumberConfiguration>();

			// Only direct children named EntityAutoNumberConfiguration are read; an element with
			// none yields an empty list.
			foreach (XElement xml in entityAutoNumberConfigurationsXml.Elements("EntityAutoNumberConfiguration"))
			{
				list.Add(CreateFromXml(xml));
			}

			return list;
		}

		/// <summary>
		/// Lazy: configurations are converted only as the sequence is enumerated, and again on each
		/// new enumeration.
		/// </summary>
		public IEnumerable<XElement> CreateListXml( IEnumerable<EntityAutoNumberConfiguration> entityAutoNumberConfigurations  )
		{
			foreach (EntityAutoNumberConfiguration entityAutoNumberConfiguration in entityAutoNumberConfigurations)
			{
				yield return CreateXml(entityAutoNumberConfiguration);
			}


			yield break;
		}
	}
}
