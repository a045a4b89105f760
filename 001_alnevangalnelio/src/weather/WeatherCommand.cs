namespace alnevan.galnelio.weather
{
    /// <summary>
    /// The commands of the weather feature.
    /// </summary>
    public enum WeatherCommand
    {
        GetWeatherConditions
    }
}
