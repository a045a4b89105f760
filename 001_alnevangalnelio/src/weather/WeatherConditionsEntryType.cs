namespace alnevan.galnelio.weather
{
    /// <summary>
    /// The kind of a weather conditions entry.
    /// </summary>
    public enum WeatherConditionsEntryType
    {
        Default
    }
}
