/*
 * Bundles what opening a project returns into one property collection: partition items, a detail
 * entity, a step event and start-app info. Partition items are stored as an XML string and parsed
 * again on every read. The detail entity is stored under the EntityDatas pair of keys. The step
 * and start objects are stored as nested property collections and also cached in fields.
 * onPropertiesSet rebuilds those cached fields when a collection is loaded, so reads after loading
 * see them.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.kpi.domain.internals.start;
using alnevan.galnelio.partition;
using alnevan.galnelio.partition.loader;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.projects
{
	/// <summary>
	/// Composit result of project open in project directory
	/// </summary>
	public class ProjectOpenInfo : Propertied
	{
		public PartitionItemCollection PartitionItems()
		{
			// An empty string counts as absent, and that is what the null setter writes, so a
			// cleared value reads back as null.
			string partitionXml = Properties.String("PartitionItems");

			if(string.IsNullOrEmpty(partitionXml)) { return null; }

			// Each call parses the XML into a new collection, so changes to the returned object
			// are not stored until it is passed back to the setter.
			return PartitionItemCollectionLoader.Instance.CreateFromXml(XElement.Parse(partitionXml));
		}

		public ProjectOpenInfo PartitionItems(PartitionItemCollection partitionItems)
		{
			// A null collection clears the stored partition items.
			if(partitionItems == null)
			{
				Properties.String("PartitionItems", "");
				return this;
			}

			string partitionItemsXml = 
				PartitionItemCollectionLoader.Instance.CreateXml(partitionItems).ToString();

			Properties.String("PartitionItems", partitionItemsXml);

			return this;
		}

		public EntityData DetailEntity()
		{
			// The entity is stored as a one-item list; FirstOrDefault returns its single entry, or
			// null when the list is empty.
			return Properties.EntityDatas(
				"DetailEntity_Strings",
				"DetailEntity_Pack"
			).FirstOrDefault();
		}

		public ProjectOpenInfo DetailEntity(EntityData detailEntity)
		{
			Properties.EntityDatas(
				"DetailEntity_Strings",
				"DetailEntity_Pack",
				new[] { detailEntity });
			
			return this;
		}

		StepEvent _detailStep;
		public StepEvent DetailStep()
		{
			return _detailStep;
		}

		public ProjectOpenInfo DetailStep(StepEvent detailStep)
		{
			Properties.Properties(
				"DetailStep",
				detailStep != null ? detailStep.Properties : null);

			// The field is set together with the property, so DetailStep() returns this object
			// without waiting for onPropertiesSet.
			_detailStep = detailStep;
			return this;

		}

		StartAppInfo _detailStart;
		public StartAppInfo DetailStart()
		{
			return _detailStart;
		}

		public ProjectOpenInfo DetailStart(StartAppInfo detailStart)
		{
			Properties.Properties(
				"DetailStart",
				detailStart != null ? detailStart.Properties : null);

			_detailStart = detailStart;
			return this;
		}

		#region Propertied impl

		public ProjectOpenInfo() : base("ProjectOpenInfo")
		{ }

		public ProjectOpenInfo(PropertyCollection properties) : base(properties)
		{ }

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var entityPackProps = Properties.Properties("DetailStart");
			if (entityPackProps != null)
			{
				_detailStart = new StartAppInfo(entityPackProps);
			}

			var stepProps = Properties.Properties("DetailStep");
			if(stepProps != null)
			{
				_detailStep = new StepEvent(stepProps);
			}
		}

		#endregion
	}
}
