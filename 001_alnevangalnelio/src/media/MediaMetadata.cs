/*
 * Holds image capture metadata (artist, capture time, GPS altitude, direction, latitude and
 * longitude, orientation and a file item guid) in a named property collection. Each value has an
 * overloaded pair of methods: a parameterless getter returning a nullable value or string, and a
 * setter that stores the value and returns the instance so calls can be chained.
 * MediaHelper.UpdateImageMetadata reads the getters to fill an image entity.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.media
{
	public class MediaMetadata : Propertied
	{
		#region properties

		public string Artist()
		{
			return Properties.String("Artist");
		}

		public MediaMetadata Artist(string artist)
		{
			Properties.String("Artist", artist);
			return this;
		}

		public DateTime? DateTime()
		{
			return Properties.DateTimeOrDefault("DateTime");
		}

		public MediaMetadata DateTime(DateTime dateTime)
		{
			Properties.DateTime("DateTime", dateTime);
			return this;
		}

		public Guid? FileItemGuid()
		{
			return Properties.GuidOrDefault("FileItemGuid");
		}

		public MediaMetadata FileItemGuid(Guid fileItemGuid)
		{
			Properties.Guid("FileItemGuid", fileItemGuid);
			return this;
		}

		public decimal? GpsAltitude()
		{
			return Properties.DecimalOrDefault("GpsAltitude");
		}

		public MediaMetadata GpsAltitude(decimal gpsAltitude)
		{
			Properties.Decimal("GpsAltitude", gpsAltitude);
			return this;
		}

		public decimal? GpsDirection()
		{
			return Properties.DecimalOrDefault("GpsDirection");
		}

		public MediaMetadata GpsDirection(decimal gpsDirection)
		{
			Properties.Decimal("GpsDirection", gpsDirection);
			return this;
		}

		public decimal? GpsLatitude()
		{
			return Properties.DecimalOrDefault("GpsLatitude");
		}

		public MediaMetadata GpsLatitude(decimal gpsLatitude)
		{
			Properties.Decimal("GpsLatitude", gpsLatitude);
			return this;
		}

		public decimal? GpsLongitude()
		{
			return Properties.DecimalOrDefault("GpsLongitude");
		}

		public MediaMetadata GpsLongitude(decimal gpsLongitude)
		{
			Properties.Decimal("GpsLongitude", gpsLongitude);
			return this;
		}

		/// <summary>
		/// Orientation is kept as an int here, while UpdateImageMetadata stores it in the entity's
		/// Rotation field as a decimal.
		/// </summary>
		public int? Orientation()
		{
			return Properties.IntOrDefault("Orientation");
		}

		public MediaMetadata Orientation(int orientation)
		{
			Properties.Int("Orientation", orientation);
			return this;
		}

		#endregion

		#region life cycle

		/// <summary>
		/// The parameterless constructor passes the name "MediaMetadata" to the base class for a
		/// new collection, while the other constructor wraps an existing PropertyCollection.
		/// </summary>
		public MediaMetadata()
			: base("MediaMetadata")
		{
			
		}

		public MediaMetadata(PropertyCollection properties)
			: base(properties)
		{ }

		#endregion
	}
}
