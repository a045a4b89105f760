/*
 * Stores an attribute group's id, partition id, name, label and enabled flag in its Properties bag
 * under fixed keys. Each setter returns the same instance so calls can be chained, as in new
 * AttributeGroup().Id(5).Name("Sizes").
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.attributegroup
{
    public class AttributeGroup : Propertied
    {
        public AttributeGroup() : base( "AttributeGroup" ) {}
		public AttributeGroup(PropertyCollection properties) : base(properties) { }

		public long Id()
		{
			return Properties.Long( Names.Id );
		}

		public AttributeGroup Id(long id)
		{
			Properties.Long(Names.Id, id);
			return this;
		}

		public long PartitionId()
		{
			return Properties.Long(Names.PartitionId);
		}

		public AttributeGroup PartitionId(long partitionId)
		{
			Properties.Long(Names.PartitionId, partitionId );
			return this;
		}


		public string Name()
		{
			return Properties.String( Names.Name );
		}

		public AttributeGroup Name(string name)
		{
			Properties.String( Names.Name, name );
			return this;
		}

		public bool IsEnabled()
		{
			// False is passed as the fallback for a missing value, and .Value turns the nullable
			// result into a plain bool.
			return Properties.BoolOrDefault(Names.IsEnabled, false).Value;
		}

		public AttributeGroup IsEnabled(bool isEnabled)
		{
			Properties.Bool(Names.IsEnabled, isEnabled);
			return this;
		}

		public string Label()
		{
			return Properties.String( Names.Label );
		}

		public AttributeGroup Label(string label)
		{
			Properties.String( Names.Label, label);
			return this;
		}

		/// <summary>
		/// Key names shared by each getter and its matching setter, so both sides read and write
		/// the same key.
		/// </summary>
		static class Names
		{
			public const string AttributeGroup = "AttributeGroup";
			public const string Name = "Name";
			public const string Label = "Label";
			public const string Id = "Id";
			public const string PartitionId = "PartitionId";
			public const string IsEnabled = "IsEnabled";
		}

	}
    
}
