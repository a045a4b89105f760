/*
 * Holds the weather settings for one entity definition: a name, a display name, a schedule string
 * and a list of WeatherConditions, each exposed through a plain get/set property over a private
 * field.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;

namespace alnevan.galnelio.weather
{
    public class EntityWeatherConfiguration
    {
        private string _entityDefName;
        private string _displayName;
        private string _schedule;
        private List<WeatherConditions> _weatherConditions;

        public string EntityDefName
        {
            get => _entityDefName;
            set => _entityDefName = value;
        }

        public string DisplayName
        {
            get => _displayName;
            set => _displayName = value;
        }

        public string Schedule
        {
            get => _schedule;
            set => _schedule = value;
        }

        public List<WeatherConditions> WeatherConditions
        {
            get => _weatherConditions;
            set => _weatherConditions = value;
        }

        /// <summary>
        /// Starts the list empty so callers can add conditions straight away, though the public
        /// setter can still replace it with null.
        /// </summary>
        public EntityWeatherConfiguration()
        {
            WeatherConditions = new List<WeatherConditions>();
        }
    }
}
