namespace alnevan.galnelio.weather
{
    /// <summary>
    /// The kind of weather conditions asked for.
    /// </summary>
    public enum WeatherConditionsRequestType
    {
        Default
    }
}
