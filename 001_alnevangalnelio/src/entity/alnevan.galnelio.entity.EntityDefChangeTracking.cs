/*
 * Stores an entity definition's change-tracking settings in a property collection named
 * ChangeTracking. The settings are a nullable TrackAllNonEntityAttributes flag plus four strings:
 * Area, AppNamePath, TargetKey and TargetLabelPath. Each value has a getter and a setter that
 * returns this for chaining. The flag's key comes from Names, but the string accessors use literal
 * keys, so renaming one means changing both its getter and its setter.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.entity
{
	public class EntityDefChangeTracking : alnevan.galnelio.property.Propertied
	{
		private static class Names
		{
			public const string ChangeTracking = "ChangeTracking";
			public const string TrackAllNonEntityAttributes = "TrackAllNonEntityAttributes";
		}
		public System.Nullable<bool> TrackAllNonEntityAttributes ()
		{
			// A null fallback keeps an unset flag distinct from an explicit false.
			return Properties.BoolOrDefault(Names.TrackAllNonEntityAttributes, default(System.Nullable<bool>));
		}
		public EntityDefChangeTracking TrackAllNonEntityAttributes (System.Nullable<bool> trackAllNonEntityAttributes)
		{
			Properties.Bool(Names.TrackAllNonEntityAttributes, trackAllNonEntityAttributes);
			return this;
		}
		/// <summary>
		/// The literal key here is shared with the setter below, and the two must change together.
		/// </summary>
		public System.String Area ()
		{
			return Properties.String("Area");
		}
		public EntityDefChangeTracking Area (System.String area)
		{
			Properties.String("Area", area);
			return this;
		}
		public System.String AppNamePath ()
		{
			return Properties.String("AppNamePath");
		}
		public EntityDefChangeTracking AppNamePath (System.String appNamePath)
		{
			Properties.String("AppNamePath", appNamePath);
			return this;
		}
		public System.String TargetKey ()
		{
			return Properties.String("TargetKey");
		}
		public EntityDefChangeTracking TargetKey (System.String targetKey)
		{
			Properties.String("TargetKey", targetKey);
			return this;
		}
		public System.String TargetLabelPath ()
		{
			return Properties.String("TargetLabelPath");
		}
		public EntityDefChangeTracking TargetLabelPath (System.String targetLabelPath)
		{
			Properties.String("TargetLabelPath", targetLabelPath);
			return this;
		}
		/// <summary>
		/// The parameterless constructor names the collection ChangeTracking, while the other wraps
		/// an existing collection.
		/// </summary>
		public EntityDefChangeTracking() : base(Names.ChangeTracking)
		{
		}
		public EntityDefChangeTracking(PropertyCollection properties) : base(properties)
		{
		}
	}
}
