/*
 * Holds one setting, the relative partition type, as an enum in a property collection named
 * Restriction. The getter passes RelativePartitionType.None as the fallback when reading.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class Restriction : Propertied
	{
		private static class Names
		{
			public const string Restriction = "Restriction";
			public const string Partition = "Partition";
		}

		[Bindable(true)]
		public RelativePartitionType Partition()
		{
			return Properties.EnumOrDefault("Partition", RelativePartitionType.None);
		}

		/// <summary>
		/// Stores the enum under the Partition key and returns this so calls can be chained.
		/// </summary>
		public Restriction Partition(RelativePartitionType relativePartitionType)
		{
			Properties.Enum("Partition", relativePartitionType);
			return this;
		}

		public Restriction() : base("Restriction")
		{
		}

		public Restriction(PropertyCollection properties) : base(properties)
		{
		}
	}
}
