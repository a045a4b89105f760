/*
 * Holds weather-condition settings, two on/off flags, location codes and a partition id, in the
 * inherited property collection, each under its own key. The setters return the same instance so
 * calls can chain.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view;
public class WeatherConditionsData : Propertied
{
	/// <summary>
	/// Names the collection "WeatherConditionsData"; the other constructor wraps a collection that
	/// already exists.
	/// </summary>
	public WeatherConditionsData() : base(Names.WeatherConditionsData)
	{
	}

	public WeatherConditionsData(PropertyCollection properties) : base(properties)
	{
	}
	
	public bool IsEnabled()
	{
		// An absent flag reads as false, as does ScheduleIsCapturing.
		return Properties.BoolOrDefault(Names.IsEnabled,false)!.Value;
	}

	public WeatherConditionsData IsEnabled(bool isEnabled)
	{
		Properties.Bool(Names.IsEnabled, isEnabled);
		return this;
	}
	
	public bool ScheduleIsCapturing()
	{
		return Properties.BoolOrDefault(Names.ScheduleIsCapturing,false)!.Value;
	}

	public WeatherConditionsData ScheduleIsCapturing(bool scheduleIsCapturing)
	{
		Properties.Bool(Names.ScheduleIsCapturing, scheduleIsCapturing);
		return this;
	}
	
	public string? CountryCode()
	{
		return Properties.String(Names.CountryCode);
	}

	public WeatherConditionsData CountryCode(string? countryCode)
	{
		Properties.String(Names.CountryCode, countryCode);
		return this;
	}

	public string? PostalCode()
	{
		return Properties.String(Names.PostalCode);
	}

	public WeatherConditionsData PostalCode(string? postalCode)
	{
		Properties.String(Names.PostalCode, postalCode);
		return this;
	}
	
	/// <summary>
	/// No default is passed here, so the result for an unset partition id depends on
	/// Properties.Long.
	/// </summary>
	public long PartitionId()
	{
		return Properties.Long(Names.PartitionId);
	}

	public WeatherConditionsData PartitionId(long partitionId)
	{
		Properties.Long(Names.PartitionId, partitionId);
		return this;
	}

	private static class Names
	{
		public const string WeatherConditionsData = "WeatherConditionsData";
		public const string PartitionId = "PartitionId";
		public const string CountryCode = "CountryCode";
		public const string PostalCode = "PostalCode";
		public const string IsEnabled = "IsEnabled";
		public const string ScheduleIsCapturing = "ScheduleIsCapturing";
	}
}
